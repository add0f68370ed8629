/*
 * Menu level buttons. The saved level for the current mode opens levels 1 up to that number by
 * hiding their locks, and pressing an open level stores it and asks the main menu to load
 * gameplay.
 */
using System;
using UnityEngine;

public class LevelButtonsInitializer : MonoBehaviour
{
    public MainMenu mainMenu;
    // locks[i] is the lock of the level i + 1 button
    public GameObject[] locks;

    int savedLevel ()
    {
        if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            return PreferenceManager.getRiotLevel();
        return PreferenceManager.getEscapeLevel();
    }

    public void refreshLevels ()
    {
        int unlocked = savedLevel();
        for (int i = 0; i < locks.Length; i++)
            locks[i].SetActive(i + 1 > unlocked);
    }

    public void OnModePressed (string mode)
    {
        // mode must match a GAME_MODE name exactly, such as "RIOT", or Enum.Parse throws.
        Constants.SelectedGameMode = (Constants.GAME_MODE)Enum.Parse(typeof(Constants.GAME_MODE), mode);
        refreshLevels();
    }

    public void OnLevelPressed (int level)
    {
        if (level > savedLevel())
            return;
        Constants.Selected_Level = level;
        mainMenu.loadGameplayScene();
    }
}
