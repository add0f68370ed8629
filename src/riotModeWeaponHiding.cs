/*
 * A component whose Start and Update are empty, so it does nothing when attached.
 */
using UnityEngine;
public class riotModeWeaponHiding : MonoBehaviour
{

    bool firsttime = true;
    void Start()
    {

    }
    void Update()
    {
    }
}
