/*
 * Eases this object toward a child of the player object, which is picked at start from the
 * selected player index.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
	public enum State
	{
		Enable,
		Disable
	}

	public Camera camera;

	public Transform[] characters;

	public Transform target;

	public float lerpFactor;

	public GameObject player;

	public State curr_State;

	private void Start()
	{
		EnablePlayer();
	}

	private void FixedUpdate()
	{
		// Each physics step closes lerpFactor of the remaining gap, so a value of 0.1 covers 10%
		// of the distance per step.
		transform.position = Vector3.Lerp(transform.position, target.position, lerpFactor);
	}

	public void EnablePlayer()
	{
		if (Constants.SelectedPlayer == 0)
		{
			target = player.transform.FindChild("Indian_fighter");
		}
		else
		{
			target = player.transform.FindChild("Fighter");
		}
	}

    
}
