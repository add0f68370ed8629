/*
 * Takes damage down to zero, never below, and ignores hits once at zero. The player reports every
 * hit to the HUD, while an enemy reaching zero counts a kill, plays Die and stops its AI.
 */
using UnityEngine;

public class HealthController : MonoBehaviour
{
    public float health = 100, TotalHealth = 100;
    public HudScript hud;

    public void getHitWithDamage (float damage, int hitType, bool showEffect)
    {
        if (health <= 0)
            return;
        health = Mathf.Max (health - damage, 0);
        if (tag == Constants.TANK3D_TAG_PLAYER) {
            if (health == 0)
                GetComponent<Controller3DExample> ().isDead = true;
            hud.onPlayerHit (health, TotalHealth);
        } else if (health == 0) {
            Constants.lastSurvKilled++;
            GetComponent<Animator> ().SetTrigger ("Die");
            GetComponent<AIController> ().enabled = false;
        }
    }
}
