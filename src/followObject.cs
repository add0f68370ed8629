/*
 * On the first physics step with level 3 selected, sets the player's Animator bool
 * "thirdlvlfollow" once to start a cinematic.
 */
using UnityEngine;

public class followObject : MonoBehaviour {

    public GameObject player;
    private bool flag = true;

	// Use this for initialization
	void Start () {
     
    }

    void StartCinematic()
    {
        if (Constants.Selected_Level == 3)
        {
            player.GetComponent<Animator>().SetBool("thirdlvlfollow", true);
        }
    }

	void FixedUpdate () {
        if (flag && Constants.Selected_Level == 3)
        {
            StartCinematic();
            // Clearing the flag stops later physics steps from setting the bool again.
            flag = false;
        }
	}
}
