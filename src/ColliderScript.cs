/*
 * Activates one level-specific collider object at start, chosen by the selected level.
 */
using UnityEngine;

public class ColliderScript : MonoBehaviour
{
    public GameObject lvl2Collider;
    public GameObject lvl3Collider;
    public GameObject lvl4Collider;

    void Start()
    {
        // Levels 2, 3 and 4 each enable their own object; any other level enables none.
        if (Constants.Selected_Level == 3)
        {
            lvl3Collider.SetActive(true);
        }
        else
            if (Constants.Selected_Level == 2)
            {
                lvl2Collider.SetActive(true);
            }
            else
                if (Constants.Selected_Level == 4)
                {
                    lvl4Collider.SetActive(true);
                }

            
    }

}
