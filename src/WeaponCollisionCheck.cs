/*
 * Decides what a weapon does on contact: enableCollider and disableCollider switch every collider
 * on the object, and OnCollisionEnter applies damage only while canHit is set. Player weapons
 * spawn blood, damage any object with a HealthController and alert an AIController it carries.
 * Enemy weapons hurt the player only while enemyAttack is set, and hurt other targets only during
 * the down animation. These flags are set from outside through the setters.
 */
using UnityEngine;

public class WeaponCollisionCheck : MonoBehaviour {

	public Collider self;
	public bool canHit;
	public GameObject bloodSplat;
	public float totalHitDamage = 10f;
	public float hitDamage = 10f;
	private bool isPlayer = false;
	private bool enemyAttack = false;
	private bool isDownAnnim = false;
	public void setEnemyAttack(bool attack){
		enemyAttack=attack;
	}

	void Start () {

	}

	public void enableCollider () {
		Collider[] cols = GetComponents<Collider>();
		foreach (Collider col in cols) {
			col.enabled = true;
			// Each enabled collider is told to ignore self, so contacts with that collider never
			// raise collision events.
			if(self!=null && self.enabled){
				Physics.IgnoreCollision(col, self);
			}
		}
	}
	
	public void disableCollider(){
		Collider[] cols = GetComponents<Collider>();
		foreach (Collider col in cols) {
			col.enabled = false;			
		}		
	}
	
	void OnCollisionEnter (Collision collision) {
		print (gameObject.name);
		if(!canHit){
			return;
		}
		print(collision.gameObject.name);
		HealthController hc = collision.gameObject.GetComponent<HealthController>();
		if(transform.name == collision.collider.name){
			return;
		}
		if(hc!=null){
			if(isPlayer){
				GameObject blood = (GameObject) Instantiate(bloodSplat);
				Destroy(blood,1f);
				// The blood object is scheduled for destruction after one second and placed at the
				// first contact point.
				blood.transform.position = collision.contacts[0].point;
				hc.getHitWithDamage(hitDamage, 1, true);
				if(collision.gameObject.GetComponent<AIController> (  )) {
					collision.gameObject.GetComponent<AIController> (  ).isNeedToChase = true;
					collision.gameObject.GetComponent<AIController>().setIsAlert(true);
					// Hitting a prisoner alerts every object tagged as an enemy, not just the one
					// struck.
					if (collision.gameObject.GetComponent<AIController> (  ).is_prisoner)
					{
						GameObject[] enemies = GameObject.FindGameObjectsWithTag ( Constants.TANK3D_TAG_ENEMY );
						foreach ( GameObject enemy in enemies )
						{
							enemy.GetComponent<AIController>().setIsAlert(true);
							enemy.GetComponent<AIController> (  ).isNeedToChase = true;
						}
					}
					BgMusic2Enabler(true);
				}
			} else {
				if(collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)){
					if(enemyAttack){
						GameObject blood = (GameObject) Instantiate(bloodSplat);
						Destroy(blood,1f);
						blood.transform.position = collision.contacts[0].point;
						hc.getHitWithDamage(hitDamage, 1, true);
                    }
				} else {
					// Non-player targets take damage from an enemy weapon only during the down
					// animation, and they get no blood effect.
					if(isDownAnnim){
						hc.getHitWithDamage(hitDamage, 1, true);
					}
				}
			}
		}
	}

	void OnCollisionStay (Collision collision) {
		if(collision.gameObject.GetComponent<EnemyController>()!=null){
		}
	}
	
	void OnCollisionExit (Collision collision) {
		if(collision.gameObject.GetComponent<EnemyController>()!=null){
		}
	}

	public void SetIsPlayer(bool isP){
		isPlayer = isP;
	}
	public void SetIsDownAnim(bool isDown){
		isDownAnnim = isDown;
	}

	public void BgMusic2Enabler(bool enable)
	{
		if ( enable )
		{
			GameObject bgMusic = GameObject.FindGameObjectWithTag ( "BgMusic2" );
			// Music that is already playing is left alone, so repeated hits don't restart it.
			if ( bgMusic != null && !bgMusic.GetComponent<AudioSource> (  ).isPlaying )
			{
				bgMusic.GetComponent<AudioSource>().Play();
			}
		} else
		{
			GameObject bgMusic = GameObject.FindGameObjectWithTag ( "BgMusic2" );
			if ( bgMusic != null )
			{
				bgMusic.GetComponent<AudioSource> (  ).Stop ();
			}
		}

	}

}
