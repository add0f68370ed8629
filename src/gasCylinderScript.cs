/*
 * Gas-cylinder power-up. UseCylinder hides the pickup sprite, shows the countdown panel, spawns
 * the cylinder 0.2 above the player and starts StartTimer. The timer ticks once per second with a
 * clock sound. It then damages every enemy-tagged object and hides the panel, the cylinder and
 * this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gasCylinderScript : MonoBehaviour {

    public GameObject CylinderSprite;
    public GameObject timePanel;
    public GameObject GasCylinder;
    GameObject cylinder;
    public GameObject Player;
    public AudioClip ClockTick;
    public TextMesh Remtime;
    public int Timer = 10;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The timer starts before the cylinder exists, but cylinder is only read after the countdown ends.
    /// </summary>
    void UseCylinder()
    {
        CylinderSprite.SetActive(false);
        timePanel.SetActive(true);
        StartCoroutine(StartTimer());
        cylinder =(GameObject) Instantiate(GasCylinder, new Vector3(Player.transform.position.x, Player.transform.position.y + 0.2f, Player.transform.position.z),Quaternion.identity);

    }

    public IEnumerator StartTimer()
    {
        // The countdown includes zero: from 10 the panel shows 10 down to 0, which is eleven ticks
        // and about eleven seconds. Timer is decremented in place and not restored, so a later run
        // that starts at -1 goes straight to the kill step.
        while (Timer >= 0)
        {
            Remtime.text = Timer.ToString();
            Timer--;
            playSound(ClockTick);
            yield return new WaitForSeconds(1);
        }
        KillAllEnimies();
        timePanel.SetActive(false);
        cylinder.SetActive(false);
        gameObject.SetActive(false);

    }

    void playSound(AudioClip sound)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }

    void ShowLaserFences()
    {
        GameObject[] laserfences  = GameObject.FindGameObjectsWithTag("LaserFence");
        foreach(GameObject laserfence in laserfences)
        {
            // Only fences within 10 units of the player have their renderer enabled; fences
            // farther away keep their current state.
            if(Vector3.Distance(Player.transform.position, laserfence.transform.position)<10)
            {
                laserfence.GetComponent<MeshRenderer>().enabled =true;
              
            }
        }
    }

    void KillAllEnimies()
    {
        GameObject[] AllEnemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach(GameObject singleenemy in AllEnemies)
        {
            // Each enemy receives 100 damage through its HealthController.
            singleenemy.GetComponent<HealthController>().getHitWithDamage(100, 1, true);
        }


    }
}
