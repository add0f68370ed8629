/*
 * Holds the ordered hint objects and an index into them that starts at zero.
 */
using UnityEngine;

public class HintsSerialActivation : MonoBehaviour
{
    public GameObject[] Hints;
    public int currentHintnumber;
}
