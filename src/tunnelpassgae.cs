/*
 * Moves the player through a tunnel. On entry it shows a fade sprite, plays the fade sound,
 * disables the NavMeshAgent and shifts the player's parent by end_position_offset. After 0.3 s it
 * restores the saved local position and re-enables the agent. The fade is hidden and reset to
 * black about eleven seconds after entry.
 */
using UnityEngine;
using System.Collections;

public class tunnelpassgae : MonoBehaviour
{
	public Vector3 end_position_offset;

	public GameObject fadeIn;
    AudioSource fadeInSound;
    Vector3 playerLocalPosition;
	// Use this for initialization
	void Start ()
	{
        fadeInSound = GameObject.FindGameObjectWithTag("FadeSound").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
		{
            playerLocalPosition = other.gameObject.transform.localPosition;
			fadeIn.SetActive (true);
            other.gameObject.GetComponent<NavMeshAgent>().enabled = false;
            fadeInSound.Play();
            Invoke("ResetFadeLater",1);
			// The agent stays disabled while the parent moves and is re-enabled only after the
			// saved local position is put back.
			other.gameObject.transform.parent.transform.position += end_position_offset;
            
            StartCoroutine(EnableNavMesh(other));
        }
        

    }


    IEnumerator EnableNavMesh(Collider player)
    {
        yield return new WaitForSeconds(0.3f);
        player.gameObject.transform.localPosition = playerLocalPosition;
        player.gameObject.GetComponent<NavMeshAgent>().enabled = true;
    }
    void ResetFadeLater()
    {
        

        // ResetFadeLater runs 1 s after entry and schedules ResetFade 10 s later, so the fade
        // stays up for about 11 s in total.
        Invoke("ResetFade",10);

    }
    void ResetFade()
    {
        fadeIn.SetActive(false);
        Color color = Color.black;
        color.a = 255;
        fadeIn.GetComponent<tk2dSprite>().color = color;
    }
}
