/*
 * Arms and disarms weapons in pairs: each start handler turns on a WeaponCollisionCheck's
 * colliders and canHit, and the matching end handler turns them off. Start gives every assigned
 * weapon the isPlayer flag. Player attacks set the shared Constants flags and play a sound, while
 * enemy attacks toggle the weapon's enemyAttack flag instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AttackAnimationEventReciever : MonoBehaviour {

	public WeaponCollisionCheck sword2;
	public AudioSource swingSound;
	public AudioSource PunchSound;
	public WeaponCollisionCheck weapon;
	public WeaponCollisionCheck LegWeapon;

	private float blendVal;
	public GameObject LightningEffect;
    public bool isPlayer = true;

	void Start () {
		if(weapon!=null){
			weapon.SetIsPlayer(isPlayer);
		}
		if(LegWeapon!=null){
			LegWeapon.SetIsPlayer(isPlayer);
		}
		if(sword2!=null){
			sword2.SetIsPlayer(isPlayer);
		}
	}

	void OnKickAttackStart(){
		LegWeapon.enableCollider();
		LegWeapon.canHit = true;
		if(!isPlayer){
			LegWeapon.setEnemyAttack(true);
		} else {
			PunchSound.Play();
 		}
	}

	void OnKickAttackEnd(){
		if(LegWeapon!=null){
			LegWeapon.disableCollider();
			LegWeapon.canHit = false;
			if(!isPlayer){
				LegWeapon.setEnemyAttack(false);
			}
		}
	}

	void OnDownDefenseStart(){
		weapon.disableCollider();
		weapon.SetIsDownAnim(true);
	}

	void OnDownDefenseEnd(){
		weapon.enableCollider();
		weapon.SetIsDownAnim(false);
	}

	void OnWeaponAttackStart () {
        Constants.AttackEnabled = false;
        // Stopping by name before restarting resets the three-second fallback, so rapid attacks
        // don't stack timers, and AttackEnabled is set to true again three seconds after the
        // latest start even if changeAttackState never runs.
        StopCoroutine("EnableAttackOnException");

        StartCoroutine("EnableAttackOnException");
		if(weapon!=null){
			weapon.enableCollider();
			weapon.canHit = true;
            // A second sword is armed only while its object is active, but OnWeaponAttackEnd
            // disarms it whether or not it is active.
            if (sword2 != null && sword2.gameObject.activeSelf)
            {
                sword2.enableCollider();
                sword2.canHit = true;
            }
			if(!isPlayer){
				weapon.setEnemyAttack(true);
			} else {
				Constants.isAttackStart = true;
                // Equipped weapon 1 plays the swing sound, and any other value, such as 0, plays
                // the punch sound.
                if(PreferenceManager.getWeaponEquipped() == 1)
                    swingSound.Play();
                else
                    PunchSound.Play();
			}
		}
	}

	void OnWeaponAttackEnd () {
		if (weapon != null) {
			weapon.disableCollider();
			weapon.canHit = false;
            if (sword2 != null)
            {
                sword2.disableCollider();
                sword2.canHit = false;
            }
			if(!isPlayer){
				weapon.setEnemyAttack(false);
			} else {
				Constants.isAttackStart = false;
			}
		}
	}

	public void disableWeaponObject(){
		weapon.canHit=false;
		Destroy(weapon.gameObject);
	}

	void changeAttackState(){
		Constants.AttackEnabled = true;
	}

    public IEnumerator EnableAttackOnException()
    {
        yield return new WaitForSeconds(3f);
        Constants.AttackEnabled = true;
    }

}
