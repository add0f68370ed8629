/*
 * Declares a static game-over event with no parameters for scripts to subscribe to.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public static event System.Action OnGameOver;
}
