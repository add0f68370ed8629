using UnityEngine;

public class moveTo : MonoBehaviour {
	public Transform goal;
	// Use this for initialization
	void Start () {

		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		// The destination is set once; later moves of goal are not followed.
		agent.destination = goal.position;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
