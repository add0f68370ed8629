/*
 * Runs a scripted conversation. StartConversation waits one second, tweens this object to position
 * 0 and types Message into the TextMesh, with the joystick disabled. ResumeGame releases the
 * locked door's rigidbody constraints, tweens the panel to position 1 and walks the player to
 * local x 140 with its controller off. enablePlayerMovement runs when that tween completes and
 * restores the controller and joystick. player is looked up in Start, so ResumeGame must not run
 * before Start.
 */
using UnityEngine;
using System.Collections;

public class conversationscript : MonoBehaviour
{
    public TextMesh textmesh;
    public shoutScript obj;
    public string Message;
    public GameObject Joystick;
    private GameObject player;

    public IEnumerator AnimateConversation()
    {
        Joystick.GetComponent<CNJoystick>().enabled = false;
        Joystick.GetComponent<CNJoystick>().Disable();
        if (Message.Length > 0)
        {
            float deltaForText;
            int i = 1;
            // Spreads the reveal over about five seconds. A 20-character message shows one more
            // character every 0.25 s, and the full text then stays up for one more 0.25 s step.
            deltaForText = 5.0f / Message.Length;
            while (i <= Message.Length)
            {
                textmesh.text = Message.Substring(0, i++);
                yield return new WaitForSeconds(deltaForText);
            }

            yield return new WaitForSeconds(deltaForText);
        }
        else
        {
            textmesh.text = string.Empty;
        }

    }

    public IEnumerator StartConversation()
    {
        yield return new WaitForSeconds(1.0f);
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0);
        StartCoroutine(AnimateConversation());

    }

    void ResumeGame()
    {
        GameObject door = GameObject.FindGameObjectWithTag("LockedDoor");
        door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1, false, 0);
        // The controller is off and the Animator's Translate is set to 3, so the tween moves the
        // player; the completion callback gives control back.
        LeanTween.moveLocalX(player, 140.0f, 2).setOnComplete(enablePlayerMovement);
        player.GetComponentInChildren<Controller3DExample>().enabled = false;
        player.GetComponentInChildren<Animator>().SetFloat("Translate", 3);
	}

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
    }

    public void enablePlayerMovement()
    {
        player.GetComponentInChildren<Controller3DExample>().enabled = true;
        Joystick.GetComponent<CNJoystick>().enabled = true;
        Joystick.GetComponent<CNJoystick>().Enable();
    }



    // Update is called once per frame
    void Update()
    {

    }
}
