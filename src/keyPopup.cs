/*
 * Shows a key hint when the player enters this trigger. The message text is set from msg at start.
 * On entry the key icon pulses and the message and hand animation appear, and all three are hidden
 * five seconds later.
 */
using UnityEngine;

public class keyPopup : MonoBehaviour
{
    public TextMesh keymsg;
    public GameObject keyicon;
    public bool Destroyable;
    public int msgLevel;
    public string msg;
    public GameObject HandAnim;

    bool firsttime = true;


    // Use this for initialization
    void Start()
    {
        keymsg.text = msg;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider collision)
    {
        // Fires only for the player, on level msgLevel, while the message is not already showing
        // and before the first door is unlocked. The activeSelf check stops a re-entry from
        // starting another pulse loop and hide timer.
        if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && Constants.Selected_Level == msgLevel && !keymsg.gameObject.activeSelf && !Constants.firsttimedoorunlocked)
        {
            iTween.ScaleTo(keyicon,
                iTween.Hash(
                     "scale",
                    new Vector3(0.6f, 0.6f, 0.6f),
                    "time",
                    0.3f,
					"islocal",
					true,
					"isloop",
                    true,
                    "looptype",
                    iTween.LoopType.pingPong
                    )
             );

            keymsg.gameObject.SetActive(true);
            HandAnim.SetActive(true);
            Invoke("HideKeyAndGernadeMsg", 5);
        }
    }

    void HideKeyAndGernadeMsg()
    {
        iTween.Stop(keyicon);
        HandAnim.SetActive(false);
        keymsg.gameObject.SetActive(false);
    }
}
