/*
 * Holds only the player's dead flag, which HealthController sets when health reaches zero.
 */
using UnityEngine;

public class Controller3DExample : MonoBehaviour
{
    public bool isDead;
}
