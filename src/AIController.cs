/*
 * Enemy behaviour: once alerted and set to chase, each frame it sends its NavMeshAgent toward the
 * object tagged Player, unless hudOverride is set. Ending an attack clears the Attacking flag.
 */
using UnityEngine;

public class AIController : MonoBehaviour
{
    public bool hudOverride, isNeedToChase, is_prisoner;
    bool isAlert;

    public void setIsAlert (bool alert)
    {
        isAlert = alert;
    }

    public void OnAttackEnd ()
    {
        GetComponent<Animator> ().SetBool ("Attacking", false);
    }

    void Update ()
    {
        if (isAlert && isNeedToChase && !hudOverride)
            GetComponent<NavMeshAgent> ().destination = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER).transform.position;
    }
}
