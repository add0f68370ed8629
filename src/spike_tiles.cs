using UnityEngine;
using System.Collections;

/// <summary>
/// Spike obstacle on the map which springs up threatening to damage the player.
/// </summary>
public class spike_tiles : MonoBehaviour {

	public float tween_value_up;
	public float tween_value_down;
	public float up_time;
	public float down_time;
	public float damage_cost;
	private Vector3 up_pos;
	private Vector3 down_pos;

	// Use this for initialization
	void Start () {
		up_pos = transform.position;
		StartCoroutine ("move_spikes");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// move spikes up and down controlled by coroutine
	IEnumerator move_spikes () {
		while (true) {
			// Cancel before each move so a tween still running cannot fight the new one over the
			// height.
			LeanTween.cancel (gameObject);
			LeanTween.moveLocalY (gameObject, tween_value_down, 1f);
			yield return new WaitForSeconds (down_time);
			LeanTween.cancel (gameObject);
			LeanTween.moveLocalY (gameObject, tween_value_up, 1f);
			yield return new WaitForSeconds (up_time);
		}
	}

	void OnTriggerEnter (Collider other) {

		// damage health if player steps on these spikes
		if (other.tag == Constants.TANK3D_TAG_PLAYER) {
			Debug.Log ("Player Damage");
			// Half of damage_cost per entry; standing on the spikes does not repeat the hit.
			other.gameObject.GetComponent<HealthController> ().getHitWithDamage (damage_cost/2, 0, false);
		}
	}
}
