/*
 * After starttime seconds, logs a design event, switches to escape mode at the saved escape level,
 * starts a black fade, and, when sceneSwitch is set, loads the gameplay scene and marks the
 * cinematic as played.
 */
using UnityEngine;

public class Cinematics : MonoBehaviour {

    public CameraFade fadeoverlay;
    public float starttime;
    public bool sceneSwitch;

	// Use this for initialization
	void Start () {
        Invoke("loadGamePlayScene", starttime);

	}

	// Update is called once per frame
	void Update () {
	
	}

    public void loadGamePlayScene(){
        
        // Logged before the next two lines, so it reports the previous mode and level.
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStartCineMatics"+ Constants.Return_Game_Mode() + "Mission" + Constants.Selected_Level);
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        Constants.Selected_Level = PreferenceManager.getEscapeLevel();
        fadeoverlay.StartFade(new Color(0f, 0f, 0f, 1), 5);

        if(sceneSwitch)
        {
            Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
            Application.LoadLevel("castle medieval env");
            PreferenceManager.SetCineMaticHasPlayed();
        }
    }
}
