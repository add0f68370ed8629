using UnityEngine;

public class maintainLocalScale : MonoBehaviour {

 
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The scale is forced to 2.4 every frame, overriding any other scaling or tweens.
        gameObject.transform.localScale = new Vector3(2.4f, 2.4f, 2.4f);
    }
}
