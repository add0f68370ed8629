/*
 * After each frame's updates, sets the parent's position to this object's world position minus its
 * local position.
 */
using UnityEngine;

public class temp_follow : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void LateUpdate()
	{
        transform.parent.position = transform.position - transform.localPosition;
	}
}
