/*
 * EnableEnemies activates every object listed in the enemies array.
 */
using UnityEngine;

public class StickManSpawnManager : MonoBehaviour
{
    public GameObject[] enemies;

    public void EnableEnemies ()
    {
        foreach (GameObject enemy in enemies)
            enemy.SetActive (true);
    }
}
