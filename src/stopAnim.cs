using UnityEngine;

public class stopAnim : MonoBehaviour {
    [SerializeField]
    public GameObject player;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Any collider entering clears the flag, not only the player.
        player.GetComponent<Animator>().SetBool("thirdlvlfollow", false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
