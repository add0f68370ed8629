using UnityEngine;

public class IAPScreenManager : MonoBehaviour
{
    public GameObject cashPanel;
    public MainMenu mainMenu;

    void onGetCash ()
    {
        cashPanel.SetActive(true);
        // MainMenu.OnAdCashPressed blocks input until the screen has opened
        mainMenu.SetIgnoreInput(false);
    }

    // True while the IAP screen stays open.
    public bool onBACK ()
    {
        if (cashPanel.activeSelf)
        {
            cashPanel.SetActive(false);
            return true;
        }
        GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
        return false;
    }
}
