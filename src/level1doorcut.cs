/*
 * Reacts to a file-tagged object hitting this one. Each collision spawns a fire effect at the
 * first contact point. The first hit of a cut plays the cut sound and decrements
 * Constants.FileCutRemains. If a HingeJoint is present, it is removed and the file is hidden two
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class level1doorcut : MonoBehaviour {
    GameObject Effect;
    AudioSource FileCutSound;
    bool is_sound_played = false;
	// Use this for initialization
	void Start () {
        Effect = (GameObject)Resources.Load("particleEffects/Fire_01",   typeof(GameObject));
        FileCutSound = GameObject.FindGameObjectWithTag("FileCutSound").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnCollisionEnter(Collision col)
    {
        if(col.collider.gameObject.tag == Constants.TANK3D_TAG_File)
        {
            GameObject fire = (GameObject)Instantiate(Effect);
           
            fire.transform.position = col.contacts[0].point;
            // Each new collision spawns fire, but is_sound_played limits the sound and the counter
            // decrement to once per cut. The flag is cleared only by the coroutine, and that runs
            // only when a hinge was removed.
            if (!is_sound_played)
            {
                FileCutSound.Play();
                is_sound_played = true;
                Constants.FileCutRemains--;
            }
            

            if(gameObject.GetComponent<HingeJoint>())
            {
                Destroy(gameObject.GetComponent<HingeJoint>());
                StartCoroutine(unFreezeAllConstrains(col.gameObject));
            }
            
           


            
        }
    }

    IEnumerator unFreezeAllConstrains(GameObject File)
    {
        yield return new WaitForSeconds(2f);
        File.SetActive(false);
        is_sound_played = false;
    }
}
