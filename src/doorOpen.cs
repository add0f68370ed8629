using UnityEngine;

/// <summary>
/// This component has no behaviour; entering its trigger changes nothing.
/// </summary>
public class doorOpen : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
    }

}
