/*
 * Shortly after start, shows the combo button only when the selected level is at least comboLevel
 * and is not level 1. Otherwise it hides the combo button and the second sword. The attack button
 * is activated in both cases.
 */
using UnityEngine;

public class enableCombo : MonoBehaviour {



    public GameObject ComboButton;
    public GameObject AttackButton;
    public GameObject FirstSword;
    public GameObject SecondSword;
    public int comboLevel;
	// Use this for initialization
	void Start () {
        Invoke("EnableCombo", 0.3f);
	}

  
	
	// Update is called once per frame
	void Update () {
	
	}

    void EnableCombo()
    {
        if (Constants.Selected_Level >= comboLevel && Constants.Selected_Level!=1)
        {
            ComboButton.SetActive(true);
        }
        else
        {
            SecondSword.SetActive(false);
            ComboButton.SetActive(false);
        }
		AttackButton.SetActive(true);
    }
}
