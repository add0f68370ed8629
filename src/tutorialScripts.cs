/*
 * Drives the level-1 tutorial as a chain of steps. OnEnable hides the attack and super-move
 * buttons, disables the joystick and starts a camera-swipe hint. SecondRotation waits for the
 * camera to turn and then starts Wait_Blinker, which calls JoyStickTutorial for the joystick hint.
 * JoyStickTutorial also starts Enemy1Death, which watches Enemy1. EnemyKillTutorial1 is not called
 * within this class; it leads into AttackButtonTut, which swaps the movement hint for the attack
 * hint. Once Enemy1's health drops to zero, the level is reported complete three seconds later. On
 * any other level the component only deactivates Enemy1.
 */
using UnityEngine;
using System.Collections;

public class tutorialScripts : MonoBehaviour
{
    public GameObject SuperMoveButton;
    public GameObject AttackButton;
	public GameObject JoystickTutorial;
	public GameObject CameraMovementTutorial;
	public GameObject JoyStickHandToAttack;
	public GameObject AttackTutorial;
    public GameObject TutorialMsg;
    public GameObject Joystick;
    public GameObject Camera;
    public bool tutorialCompleted = false;
    public CameraFollowExample CameraMovement;
    bool ispushtutorialCompleted = false;
    public GameObject playerArrow;
    public GameObject CameraForcedPath;
	public HudScript Hud;
	public GameObject Enemy1;
	public GameObject JumpTut;
	public GameObject JumpButton;





    IEnumerator Wait_Blinker()
    {
        TutorialMsg.SetActive(true);
        Joystick.GetComponent<CNJoystick>().Enable();
        yield return new WaitForSeconds(0.1f);
        TutorialMsg.GetComponent<TextMesh>().text = "Follow Arrow on your head to move forward.";
        JoyStickTutorial();
        // Two cycles of 0.5 s hidden and 0.5 s shown blink the arrow for about two seconds, and it
        // ends visible.
        int counter = 2;
        while (counter > 0)
        {
            Debug.Log("Wait");
            playerArrow.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerArrow.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            counter--;
        }
    }
    // Use this for initialization
    void OnEnable()
    {
        if (Constants.Selected_Level == 1)
        {
            // Steps 1, 2, 3 and Complete are logged as design events as the tutorial advances.
            GAManager.Instance.LogDesignEvent("Tutorial:Step1");
            SuperMoveButton.SetActive(false);
            Joystick.GetComponent<CNJoystick>().Disable();
            AttackButton.SetActive(false);
            CameraMovementTutorial.SetActive(true);
            TutorialMsg.SetActive(true);
            CameraForcedPath.SetActive(true);
            // setUseEstimatedTime(true) runs the hint tween on real time, so it keeps moving even
            // when the time scale is zero.
            LeanTween.moveLocalX(CameraMovementTutorial, 164.00f, 1.0f).setLoopClamp().setUseEstimatedTime(true);
            StartCoroutine(SecondRotation());
        }
		else if (Constants.Selected_Level == 2)
		{
			Enemy1.SetActive (false);
		}
		else
		{
			Enemy1.SetActive (false);
		}
    }

    // Update is called once per frame
    void Update()
    {
       

    }



	public void EnemyKillTutorial1()
	{
        GAManager.Instance.LogDesignEvent("Tutorial:Step3");
		JoystickTutorial.SetActive(false);
        Joystick.GetComponent<CNJoystick>().Enable();
       JoyStickHandToAttack.SetActive(true);
		LeanTween.moveLocalX(JoyStickHandToAttack, 324.00f, 2.0f).setLoopClamp().setUseEstimatedTime(true);
        // Two seconds later the hand hint is replaced by the attack-button hint.
        Invoke("AttackButtonTut", 2);

    }

	public void AttackButtonTut()
	{
        JoyStickHandToAttack.SetActive(false);
		AttackTutorial.SetActive(true);
		LeanTween.scaleX (AttackTutorial, 0.7f, 1.2f).setLoopClamp ().setUseEstimatedTime (true);
		TutorialMsg.GetComponent<TextMesh>().text = "Tap on attack button to kill \n the guard.";
			JoystickTutorial.SetActive(false);
		// The joystick is disabled again while the attack hint is showing.
		Joystick.GetComponent<CNJoystick>().Disable();
        AttackButton.SetActive(true);

    }

    void JoyStickTutorial()
    {
        GAManager.Instance.LogDesignEvent("Tutorial:Step2");
        JoystickTutorial.SetActive(true);
        TutorialMsg.GetComponent<TextMesh>().text = "Use JoyStick to move forward.";
        LeanTween.moveLocalY(JoystickTutorial, -100, 1.0f).setLoopClamp().setUseEstimatedTime(true);

        Joystick.GetComponent<CNJoystick>().Enable();
        TutorialMsg.SetActive(true);
		StartCoroutine (Enemy1Death());

    }

    public IEnumerator SecondRotation()
    {
        while (true)
        {
			// localRotation.y is the quaternion's y component, not degrees. For pure yaw, 0.65 is
			// about 81 degrees (2·asin 0.65).
			if (Camera.transform.localRotation.y > 0.65f)
            {
                CameraMovementTutorial.SetActive(false);
                StartCoroutine(Wait_Blinker());
                break;
            }
			// Yields once per frame, and the loop ends only when the threshold is passed.
			yield return new WaitForEndOfFrame ();
          
        }
    }

    public IEnumerator RotationTut()
    {
        while (true)
        {
            // The same quaternion test with 0.5, which is about 60 degrees of yaw in either
            // direction (2·asin 0.5).
            if (Mathf.Abs(Camera.transform.localRotation.y) > 0.5f)
            {
                CameraMovementTutorial.SetActive(false);
                Joystick.GetComponent<CNJoystick>().Enable();
                TutorialMsg.gameObject.SetActive(false);
                break;
            }
            yield return new WaitForEndOfFrame();

        }

    }

	IEnumerator Enemy1Death()
	{
        // Polls every frame until health is zero or below. This starts with the joystick hint, so
        // the level can complete even if the attack hint never appears.
        while (Enemy1.GetComponent<HealthController>().health > 0)
        {
			yield return new WaitForEndOfFrame ();
        }
		AttackTutorial.SetActive(false);
		AttackButton.SetActive(false);
		Constants.menuFromTutorial = true;
        yield return new WaitForSeconds(3f);
		Hud.lvlComplete (true);
        GAManager.Instance.LogDesignEvent("Tutorial:Complete");

	}

	public void JumpTutorial()
	{
		LeanTween.rotateZ (JumpTut, 5, 1.0f).setLoopClamp().setUseEstimatedTime(true);
		JumpButton.SetActive (true);
		TutorialMsg.gameObject.SetActive (true);
		TutorialMsg.GetComponent<TextMesh> ().text = "Tap on Jump Button \n to Jump.";
		JumpTut.SetActive (true);
	}

	/// <summary>
	/// Hides only the message and the jump hint; JumpButton stays active.
	/// </summary>
	public void JumpTutorialEnd()
	{
		TutorialMsg.gameObject.SetActive (false);
		JumpTut.SetActive (false);
	}


}
