/*
 * When both the stored escape level and the selected level are 3, starts the super-move intro: it
 * shows the hand hint and the super-move button and disables the joystick and the attack button's
 * collider.
 */
using UnityEngine;

public class supermoveintroduction : MonoBehaviour
{
    public CNJoystick joystick;
    public GameObject supermoveEnemies;
    public Collider AttackButton;
    public GameObject SuperMoveButton;
    public GameObject HandAnim;

    // Use this for initialization
    void Start()
    {
        if (PreferenceManager.getEscapeLevel() == 3 && Constants.Selected_Level == 3)
        {
            HandAnim.SetActive(true);
            SuperMoveButton.SetActive(true);
            joystick.enabled = false;
            AttackButton.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
