using UnityEngine;

public class passwordButton : MonoBehaviour {

    public TextMesh Password;
    string temppasswword;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnNumberPressed()
    {
        // Appends this object's name, so each button is named after its digit. Entry stops at 4
        // characters.
        if(Password.text.Length<4)
        {
            Password.text += name;
        }
    }
}
