/*
 * Keypad logic for a password lock. CheckPassword compares the entry with Constants.Password,
 * ignoring case. A match shows the success text, disables the computer room trigger and every
 * laser fence, hides the panel after one second and reports level completion after two. A miss
 * flashes the wrong text and pauses the game again half a second later so typing can continue.
 * BackFromPanel resumes play, hides the panel and clears the entry.
 */
using UnityEngine;

public class passwordpanel : MonoBehaviour
{
    public TextMesh Password;
    public TextMesh Correct;
    public TextMesh Wrong;
    public HintsSerialActivation currentHint;
    AudioSource WrongPassword;
    AudioSource CorrectPassword;




	public HudScript hud;
    // Use this for initialization
    void Start()
    {
        WrongPassword = GameObject.FindGameObjectWithTag("WrongPassword").GetComponent<AudioSource>();
        CorrectPassword = GameObject.FindGameObjectWithTag("CorrectPassword").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void PauseGame()
    {
        Methods.pauseGame();
    }

    void ResumeGame()
    {
        Methods.resumeGame();

    }

    void OnBackPressed()
    {
        // Backspace: removes the last character and does nothing on empty text.
        if (Password.text.Length > 0)
        {
            Password.text = Password.text.Substring(0, Password.text.Length - 1);
        }
    }

    void CheckPassword()
    {
        // With ignoreCase true, an equal string compares as 0, so "abcd" and "ABCD" both match a
        // stored "abcd".
        if (string.Compare(Password.text, Constants.Password, true) == 0)
        {
            Correct.gameObject.SetActive(true);
            CorrectPassword.Play();
          Invoke("DisablePanel", 1);
            GameObject.FindGameObjectWithTag("ComputerRoom").GetComponent<BoxCollider>().enabled = false;
            GameObject[] laserfences = GameObject.FindGameObjectsWithTag("LaserFence");
            foreach (GameObject singlelaserFence in laserfences)
            {
                singlelaserFence.SetActive(false);
            }

            ResumeGame();
			Invoke ("LevelComplete", 2);
        }
        else
        {
            Wrong.gameObject.SetActive(true);
            WrongPassword.Play();
            ResumeGame();
            // The game is resumed before this is scheduled; DisableTexts pauses it again once the
            // wrong text is hidden.
            Invoke("DisableTexts", .5f);

        }


    }

	void LevelComplete()
	{
		hud.lvlComplete (true);
	}
    void DisableTexts()
    {
        Wrong.gameObject.SetActive(false);
        PauseGame();
    }

    void DisablePanel()
    {
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0);
        Correct.gameObject.SetActive(false);
        ResumeGame();
        // Increases currentHint's hint number by one for each successful unlock.
        this.currentHint.currentHintnumber++;
    }

    void BackFromPanel()
    {
        ResumeGame();
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0);
        Password.text = string.Empty;

    }

}
