using UnityEngine;

public class level7EscapePoint : MonoBehaviour
{
	public GameObject EscapePoint;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


    /// <summary>
    /// EscapePoint stays as set in the scene until this is called.
    /// </summary>
    public void EnableEscapePoint()
    {
        EscapePoint.SetActive(true);
    }
}
