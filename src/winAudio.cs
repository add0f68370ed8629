using UnityEngine;

public class winAudio : MonoBehaviour
{
    public AudioSource winSound1;
    public AudioSource winSound2;

	// Use this for initialization
	void Start ()
    {
       
	}
	
	public void playSound()
    {
        
        
                // The integer range is 1..29 with the upper bound excluded: 14 even values play
                // winSound1 and 15 odd values play winSound2.
                if (Random.Range(1, 30) % 2 == 0)
                {
                    winSound1.Play();
                }
                else
                {
                    winSound2.Play();
        }
        

    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
