using UnityEngine;

public class lavaActivatn : MonoBehaviour
{

    public int level;
    // Use this for initialization
    void Start()
    {
        // The collider is only enabled on the matching level, one second after Start. On other
        // levels it stays as set in the scene.
        Invoke("active_lava", 1);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void active_lava()
    {
        if (Constants.Selected_Level == level)
        {
            gameObject.GetComponent<Collider>().enabled = true;
        }
    }
}
