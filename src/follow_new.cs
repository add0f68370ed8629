using UnityEngine;

/// <summary>
/// Chase camera that stays distance units behind the target's yaw and height units above it.
/// </summary>
public class follow_new : MonoBehaviour
{
	public Transform target;
	public int local_var_test;
	public static Vector3 old_rot;
	public float distance = 10.0f;
	public float height = 3.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	// Use this for initialization
	void Start()
	{
		local_var_test = 0;
	}
	
	// Update is called once per frame
	void LateUpdate()
	{
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);


        Vector3 position = target.position;
        // Backs away from the target along the damped yaw, not the target's own facing.
        position -= currentRotation * Vector3.forward * distance;

        Vector3 tempposition = position;
        tempposition.y = currentHeight;

        transform.position = Vector3.Lerp(transform.position, tempposition, Time.time);


        // Always look at the target
        transform.LookAt(target);
	}
}
