/*
 * Two flags per hint object; the mission scene sets IsAcTive on the first hint only.
 */
using UnityEngine;

public class HintDesc : MonoBehaviour
{
    public bool IsAcTive, ShoutIconHint;
}
