/*
 * Each frame, when the player object found by tag in Start is more than 5 units away, starts a
 * one-second tween of this door's local y to 1.
 */
using UnityEngine;

public class doorslidingscript : MonoBehaviour
{

    // Use this for initialization
    public GameObject target;
    private float DistanceFromPlayer;



    void Start()
    {
        target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, target.transform.position);
    }

    // Update is called once per frame
    void Update()
    {
        DistanceFromPlayer = Vector3.Distance(gameObject.transform.position, target.transform.position);
        // Within 5 units no new tween is started.
        if (DistanceFromPlayer > 5f)
        {
            LeanTween.moveLocalY(gameObject, 1.0f, 1.0f);

        }
    }

}
