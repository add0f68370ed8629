using UnityEngine;

public class pointToCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // The world rotation is reset to identity every frame, so parent rotation never carries
        // over.
        gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);

    }
}
