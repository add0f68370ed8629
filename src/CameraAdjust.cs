using UnityEngine;

/// <summary>
/// Adjusts camera angle in cinematic for the tutorial to make it point towards the enemy tank
/// </summary>
public class CameraAdjust : MonoBehaviour
{

    public Transform from,to;
    bool isEnter = false;
    public GameObject CineObjects;

    void Start() {
        // After the cinematic has played once, its objects stay hidden on later loads.
        if (PreferenceManager.getCineMaticHasPlayed() == 1) {
            CineObjects.SetActive (false); 
        }
    }

    public void FixedUpdate()
    {
        // Turns only while something is inside the trigger and both transforms are assigned.
        if (isEnter && from && to)
        {
            from.transform.rotation = Quaternion.Lerp(from.rotation, Quaternion.Euler(from.eulerAngles.x, to.eulerAngles.y - 90, from.eulerAngles.z), Time.deltaTime * 2.5f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        isEnter = true;
    }

    void OnTriggerExit(Collider other)
    {
        isEnter = false;
    }

}
