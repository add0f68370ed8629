/*
 * On level 3 this object stays active for an intro, with the HUD camera and lava audio off; on
 * other levels it deactivates itself. mainCameraActivate ends the intro. It stops the Animator,
 * switches on the gameplay and HUD cameras, continues the mission, hides the mission screen and
 * HUD items, re-enables lava audio and schedules Items, which re-enables the joystick and HUD
 * items.
 */
using UnityEngine;

public class mainCameraActivation : MonoBehaviour
{
    public GameObject camera;
	
    public GameObject HUDCamera;
    public GameObject missonScreen;
    public GameObject HUDItems;
    public GameObject Lava;
    public GameObject Joystick;

    // Use this for initialization
    void Start()
    {
        if (Constants.Selected_Level == 3)
        {
	
            HUDCamera.SetActive(false);
            Lava.GetComponent<AudioSource>().enabled = false;
        }
        else if (Constants.Selected_Level != 3)
        {
            gameObject.SetActive(false);
        }

    }

    public void playSound()
    {
        gameObject.GetComponent<AudioSource>().Play();

    }

    public void mainCameraActivate()
    {
      
	
        gameObject.GetComponent<Animator>().enabled = false;
        camera.SetActive(true);
        HUDCamera.SetActive(true);
        Joystick.GetComponent<CNJoystick>().Disable();
        missonScreen.SetActive(false);
        gameObject.SetActive(false);
        HUDCamera.GetComponent<HudScript>().onMissionContinuePressed();
        HUDItems.SetActive(false);
        Lava.GetComponent<AudioSource>().enabled = true;
        Invoke("Items", .5f);
    }


    void Items()
    {
        Joystick.GetComponent<CNJoystick>().Enable();
        HUDItems.SetActive(true);
        gameObject.SetActive(false);
    }

}
