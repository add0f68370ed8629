/*
 * Unless the stored flag says the cinematic has already played, hides the gameplay objects and
 * shows the cinematic ones; after two seconds it starts the animation, and loadGamePlayScene
 * restores gameplay and stores the flag.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the tutorial cinematic until it has been played once
/// </summary>
public class Cameracinematics : MonoBehaviour {
	public GameObject Tutcamera;
	public GameObject MissionScreen;
	public GameObject HUDItems;
	public GameObject CineObjects;
	public GameObject TutorialScriptObject;
	public GameObject EnemySpawnManager;
	public Animator animator;
	public float speed = 1f;
	IEnumerator Start () {
		if (PreferenceManager.getCineMaticHasPlayed () != 1) {
			Tutcamera.SetActive (false);
			HUDItems.SetActive (false);
			MissionScreen.SetActive (false);
			EnemySpawnManager.SetActive (false);
			TutorialScriptObject.SetActive (false);
			CineObjects.SetActive (true);
	
		}
		// This wait and trigger run even when the cinematic has already played.
		yield return new WaitForSeconds (2f);
		animator.speed = speed;
		// The trigger goes to this object's own Animator, which may differ from the assigned
		// animator.
		gameObject.GetComponent<Animator> ().SetTrigger ("CineStart");

	}

	public void loadGamePlayScene(){
		Tutcamera.SetActive (true);
		TutorialScriptObject.SetActive (true);
		MissionScreen.SetActive (true);
		CineObjects.SetActive (false);
		EnemySpawnManager.SetActive (true);
		PreferenceManager.SetCineMaticHasPlayed ();
	}

}
