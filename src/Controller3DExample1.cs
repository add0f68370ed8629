using UnityEngine;

// The menu player: walks in through the door or back out.
public class Controller3DExample1 : MonoBehaviour
{
    public Vector3 outsidePosition;
    public Vector3 insidePosition;
    public float walkTime = 2;
    bool isInside;

    public void togglePosition ()
    {
        isInside = !isInside;
        Animator anim = GetComponentInChildren<Animator>();
        anim.SetFloat("Translate", 1);
        LeanTween.moveLocal(gameObject, isInside ? insidePosition : outsidePosition, walkTime)
            .setOnComplete(() => anim.SetFloat("Translate", 0));
    }
}
