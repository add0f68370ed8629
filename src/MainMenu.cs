/*
 * Runs the main menu scene. Start seeds default progress, shows the XP level, coins and energy,
 * and either waits for input or goes straight to play when Constants.OnNextPressed is set. Button
 * handlers slide tweened panels in and out and record what is open in currentView and the
 * isIAPView and isEnergyView flags, which OnBackButtonPressed checks in that order before using
 * the view switch. Starting a level spends energy, slides the level panel for the game mode out,
 * fades to black and loads another scene; without enough energy the energy panel opens instead.
 * The arrow buttons cycle chCounter through characters, and Update spins the chosen one.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
public class MainMenu : MonoBehaviour
{
    public GameObject ModeObj;
    public CameraFade fadeOverlay;

    public GameObject door;
    public GameObject player;

    public GameObject StorePrefab;
    public GameObject StoreScreen;
    public GameObject StoreButton;
    public GameObject PlayButton;
    public GameObject LeaderBoardButton;
    public GameObject selectButton;
    public GameObject energyFillButton;
    public GameObject selectPrefab;

    public GameObject playerCurrent;

    public GameObject[] characters;
    public GameObject topbar;
    public GameObject secondCamera;

    public Animator anim;

    public AnimateTweenUsingPositionArray BackButton;
    public AnimateTweenUsingPositionArray Energy;
    public AnimateTweenUsingPositionArray LevelsMain;
    public AnimateTweenUsingPositionArray LevelScreen;
    public AnimateTweenUsingPositionArray RiotLevelScreen;
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray IAPScreen;
    public AnimateTweenUsingPositionArray select;

    public TextMesh connectingScreenTxt;

    public TextMesh coinCurrency;
    public TextMesh cashCurrency;
    public TextMesh energyFillText;
    public TextMesh levelNumber;
    public Transform levelBar;

    public TextMesh levelUpScreenVal;
    public TextMesh levelUpScreenReward;

    public GameObject WeaponLockingItem;
    public TextMesh energyTime;
    public LevelButtonsInitializer levels;
    public enum LevelType
    {
        SERIAL,
        RANDOM,
        SPECIAL
    };
    public LevelType selectedLevelType = LevelType.SERIAL;
    /// <summary>
    /// currentView decides what OnBackButtonPressed does: START quits the application, STORE and
    /// LEVELS return to START, and MODES does nothing.
    /// </summary>
    public enum View
    {
        START,
        STORE,
        LEVELS,
        MODES

    };
    public View currentView;
    private bool isEnergyView   = false;
    private bool isHealthView   = false;
    private bool isLeaderboardView  = false;
    public  bool isIAPView      = false;
    public AudioSource energyRefillSound;
    public AudioSource energyConsumedSound;
    public AudioSource levelUpSound;
    /// <summary>
    /// While true, OnBackButtonPressed returns at once; it is set during the level-up panel, the
    /// rate-us prompt, the IAP panel's entry and for 0.9 seconds after ItemSelected.
    /// </summary>
    bool ignoreInput = false;

    bool isOnConnectingScreen = false;

    /// <summary>
    /// Each event starts with an empty delegate, so raising it needs no null check even when
    /// nothing has subscribed.
    /// </summary>
    public static event System.Action OnPlayPressed = delegate
    {
    };

    public static event System.Action OnPlayFromStore = delegate
    {
    };

    public static event System.Action OnLevel1Pressed = delegate
    {
    };

    public static event System.Action OnUpgradePressedEvent = delegate
    {
    };

    public static event System.Action OnBackPressed = delegate
    {
    };

    public static bool IsTutorialAllowed = false;

    public EnergyBar mEnergyBar;

    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }
    void setDefaultLevels()
    {
        PreferenceManager.setLevelUnlocked(1);
    }
    /// <summary>
    /// Refreshes the energy bar every 10 seconds for as long as the object is active; Start
    /// launches it once.
    /// </summary>
    IEnumerator UpdateEnergyBar()
    {
        while (true)
        {
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            yield return new WaitForSeconds(10);
        }
    }
    /// <summary>
    /// Shows character 1 and hides character 0, so chCounter is set to 1 to match; this needs at
    /// least two entries in characters.
    /// </summary>
    void Awake()
    {
        select.MoveToPostion(0);
        selectButton.SetActive(false);
        characters[1].SetActive(true);
        characters[0].SetActive(false);
        chCounter = 1;
    }
    void Start()
    {
        // The flag is cleared right after the request, so the game-launch placement is asked for
        // once per time the flag is set.
        if (Constants.isFirstGameLaunch)
        {
            AdManager.ShowPHContent(AdManager.PH_GAMELAUNCH);
            Constants.isFirstGameLaunch = false;
        }

        StartCoroutine(UpdateEnergyBar());

        fadeOverlay.SetScreenOverlayColor(new Color(0, 0, 0, 0));
        setDefaultLevels();
		// Item 1 is marked bought, and it is equipped when nothing is (0), so the store always has
		// a default item.
		PreferenceManager.setitemBought(1);
		if(PreferenceManager.getItemEquipped() == 0){
			PreferenceManager.setItemEquipped(1);
		}
        Constants.level = PreferenceManager.getXP_LEVEL();
        mEnergyBar.updateBar(EnergyManager.EnergyValue);
        // When the menu is reached through Next, no splash event is logged and the play path runs
        // at the end of Start; OnPlayButtonPressed then clears the flag.
        if (!Constants.OnNextPressed)
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen");
        Constants.reset();
        reloadCash();
        Constants.Current_Scene = Constants.Android_Scene.MENU;
        int startVal = 1;
        int endVal = 1;
        // Both values start at 1, so if the call leaves them unchanged the bar below is drawn
        // full.
        int currentLevel = PreferenceManager.getXP_LEVEL(ref startVal, ref endVal);
        levelNumber.text = currentLevel.ToString();
        // The bar scale is the fraction of XP within the current level. The start value is cast to
        // float because integer division would give 0 for every partial level. For example, 30 /
        // 120 gives 0.25.
        levelBar.localScale = new Vector3((float)startVal / endVal, 1f, 1f);

        InAppHandler.initialize();
		reloadCash();
		if(Constants.OnNextPressed)
		{
			OnPlayButtonPressed();
		}
    }
    /// <summary>
    /// The scroll percent puts the equipped item in view: item 4 gives (4 - 1) * 0.1 = 0.3, and
    /// item 0 or 1 gives 0. The store opens by rotating StoreScreen to Z = 0; the back button turns
    /// it to -180.
    /// </summary>
    void onStorePressed()
    {
		StorePrefab.GetComponent<NewStoreScript> ().refreshItems ();
		int index = PreferenceManager.getItemEquipped ();
		StoreScreen.gameObject.GetComponentInChildren<tk2dUIScrollableArea>().SetScrollPercentWithoutEvent((index -1 == -1 ? 0 : (index -1)) * 0.1f);
        currentView = View.STORE;
        BackButton.MoveToPostion(0);
        PlayButton.SetActive(false);
        LeanTween.rotateZ(StoreScreen, 0, 0.5f).setEase(LeanTweenType.easeOutBack);
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Store");
    }

    /// <summary>
    /// Blocks the back button while the selection animation plays. Invoke finds
    /// SelectionAnimationEnded by its name string, so renaming that method breaks the unblock.
    /// </summary>
    public void ItemSelected()
    {
        ignoreInput = true;
        Invoke("SelectionAnimationEnded", 0.9f);
    }
    void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }
    /// <summary>
    /// Subscribed here and removed in OnDisable, so each enable adds one handler and a disabled
    /// menu gets no purchase callbacks.
    /// </summary>
    void OnEnable()
    {
        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;
    }
    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }
    bool isCharacterVisible = false;
    bool isShowingConnectingForLeaderboard = false;
    bool loadingEnergy = false;
    void Update()
    {
        // Turns the shown character 20 degrees per second around Y once an arrow button has been
        // used.
        if (isCharacterVisible)
            characters[chCounter].transform.Rotate(0, 20 * Time.deltaTime, 0);
    }

    public void reloadCash()
    {
        coinCurrency.text = "" + PreferenceManager.getPlayerCoins();
        cashCurrency.text = "" + PreferenceManager.getPlayerCash();
    }
    /// <summary>
    /// Only a true status sets AdsRemoved; false leaves the stored value as it is, so it never
    /// turns ads back on.
    /// </summary>
    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
        if (status)
            PreferenceManager.AdsRemoved = true;
    }

    void updateCash(int amount)
    {
        print("Coins bought" + amount);
        reloadCash();
    }

    void OnMoreGamePressed()
    {
    }

    public void OnPlayButtonPressed()
    {
        // The index of the character on show is stored for gameplay.
        Constants.SelectedPlayer = chCounter;
		topbar.SetActive(false);        
		secondCamera.SetActive(false);
		select.enabled = false;
		LeanTween.rotateY(door,-70, 1);
        // On the first launch the level screen is skipped and level 1 starts at once; later
        // launches open LevelsMain and show ModeObj after 0.25 seconds.
        if (PreferenceManager.isFirstLaunch())
        {
            PreferenceManager.setFirstLaunch();
            Constants.Selected_Level = 1;
            if (!Constants.OnNextPressed)
                SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");
            loadGameplayScene();
        }
        else
        {
            if (!Constants.OnNextPressed)
                SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");

            currentView = View.LEVELS;
            PlayButton.SetActive(false);
            levels.refreshLevels();
            Invoke("animatemode", 0.25F);
            LevelsMain.MoveToPostion(0);
            BackButton.MoveToPostion(0, false, 0.5f);
        }

        // This event is logged on both paths, and clearing OnNextPressed stops the next Start from
        // playing on its own.
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen");
		Constants.OnNextPressed = false;
    }

    public void OnSelectButtonPressed()
    {
		select.MoveToPostion(0);
        print("select pressed");
        PlayButton.SetActive(false);
        selectButton.SetActive(false);
    }

    void enterPlayer()
    {
        player.GetComponentInChildren<EnterExitDoor>().overrideMovement = false;
        player.GetComponent<Controller3DExample1>().togglePosition();
    }

    /// <summary>
    /// Energy is checked and used before the panel for the current game mode slides out. The
    /// coroutine starts in the tween's completion callback, so the scene loads only after the slide
    /// ends.
    /// </summary>
    public void loadGameplayScene()
    {
        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            EnergyManager.UseEnergy();
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            if (Constants.SelectedGameMode == Constants.GAME_MODE.CLASSIC)
            {
                LevelScreen.MoveToPostion(1, false, 0, () => StartCoroutine(loadLevelAfterDelay()));
            }
            else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                RiotLevelScreen.MoveToPostion(1, false, 0, () => StartCoroutine(loadLevelAfterDelay()));
            }
            else
            {

                LevelsMain.MoveToPostion(1, false, 0, () => StartCoroutine(loadLevelAfterDelay()));
            }
        }
        else
        {
            OnEnergyPressed();
        }
    }

    /// <summary>
    /// The 0.5 second wait matches the fade, so the screen is black before the load; RIOT mode
    /// loads hintMode and every other mode loads LoadingScene.
    /// </summary>
    IEnumerator loadLevelAfterDelay()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen:Mission" + Constants.Selected_Level);
        fadeOverlay.StartFade(Color.black, 0.5f);
        yield return new WaitForSeconds(0.5f);
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            Application.LoadLevel("hintMode");
        else
            Application.LoadLevel("LoadingScene");
    }
    void OnAdCoinsPressed()
    {
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        IAPScreen.MoveToPostion(0, false, 0, () => SetIgnoreInput(false));
    }
    void OnAdCashPressed()
    {
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        // The completion callback sends onGetCash to the IAP panel once it is in place.
        IAPScreen.MoveToPostion(0, false, 0, () => IAPScreen.SendMessage("onGetCash"));
    }
    /// <summary>
    /// Checks run in order: blocked input, then the IAP panel, whose onBACK result decides whether
    /// it stays open, then the energy panel, then currentView. Each earlier case returns, so one
    /// press closes one layer.
    /// </summary>
    public void OnBackButtonPressed()
    {
        print(currentView.ToString());
        if (ignoreInput)
            return;
        if (isIAPView)
        {
            isIAPView = IAPScreen.GetComponent<IAPScreenManager>().onBACK();
            return;
        }
        if (isEnergyView)
        {
            isEnergyView = false;
            Energy.MoveToPostion(1);
            return;
        }
        switch (currentView)
        {
            case View.START:
                Application.Quit();
                break;

            case View.STORE:
                BackButton.MoveToPostion(1);
                currentView = View.START;
                PlayButton.SetActive(true);
                LeanTween.rotateZ(StoreScreen, -180 , 0.5f).setEase(LeanTweenType.easeOutBack);
                // Closing the store plays a one-second attack animation and slides
                // WeaponLockingItem off to x = -1000.
                StartCoroutine(attackCoroutine());

                LeanTween.moveLocalX(WeaponLockingItem, -1000, 0.25f);
                break;

            case View.LEVELS:
			     	// Undoes OnPlayButtonPressed: the door turns back to 0 and the top bar and
			     	// second camera return.
			     	LeanTween.rotateY(door,0, 1);
                	currentView = View.START;
				LevelsMain.MoveToPostion(1, false, 0, () => { });
				PlayButton.SetActive(true);
				topbar.SetActive(true);
				secondCamera.SetActive(true);
				select.enabled = false;
                BackButton.MoveToPostion(1);
                break;
            case View.MODES:
                break;
            default:
                break;
        }
    }
    void OnEnergyPressed()
    {
        isEnergyView = true;
        // Each step is 600 seconds of remaining refill time, rounded down, plus one: 1250 seconds
        // gives 2 + 1 = 3. An energy value of 10 counts as full, which hides the refill button and
        // replaces the time with a message.
        int steps = (int)(EnergyManager.RemainingSeconds / 600) + 1;
        energyTime.text = steps.ToString();
        energyFillButton.SetActive(EnergyManager.EnergyValue < 10);
        if (EnergyManager.EnergyValue == 10)
        {
            energyFillText.text = "YOUR ENERGY IS CURRENTLY FULL";
            energyTime.text     = " ";
        }
        Energy.MoveToPostion(0);
    }
    void OnEnergyRefillPressed()
    {
        // A refill costs 10 coins and needs energy below 100 percent. With fewer than 10 coins the
        // in-app panel opens; with enough coins and full energy nothing happens.
        if (PreferenceManager.getPlayerCoins() >= 10 && EnergyManager.EnergyPercentage < 1)
        {
            EnergyManager.FillEnergy();
            PreferenceManager.decrementPlayerCoins(10);
            reloadCash();
            OnEnergyRefillCanceled();
            Methods.playSound(energyRefillSound);
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
        }
        else if (PreferenceManager.getPlayerCoins() < 10)
        {
            StorePrefab.GetComponent<NewStoreScript>().ShowInAppPanel(true);
            OnEnergyRefillCanceled();
        }
    }
    void OnEnergyRefillCanceled()
    {
        Energy.MoveToPostion(1);
    }
    void OnLevelUpContinuePressed()
    {
        SetIgnoreInput(false);
        // After the level-up panel leaves, the rate-us prompt shows only at XP levels 2 and 5 and
        // only if the player has not answered. Input stays blocked until they choose.
        LevelUp.MoveToPostion(1, false, 0, () =>
        {
            if (PreferenceManager.HasRatedUs == false)
            {
                if (PreferenceManager.getXP_LEVEL() == 2 || PreferenceManager.getXP_LEVEL() == 5)
                {
                    RateUs.MoveToPostion(0);
                    SetIgnoreInput(true);
                }
            }
        });
    }
    void ShowLevelUpScreen(int level)
    {
        SetIgnoreInput (true);
        levelUpScreenVal.text = level.ToString();
        LevelUp.MoveToPostion(0);
        Methods.playSound(levelUpSound);
    }

    /// <summary>
    /// YES and NO both set HasRatedUs, so the prompt never shows again; LATER leaves it unset, so
    /// the prompt can come back at the other level that qualifies.
    /// </summary>
    void RateUsYES()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.castle.escape.mission");
    }
    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }
    void RateUsLATER()
    {
        RateUs.MoveToPostion(1);
        SetIgnoreInput(false);
    }

    /// <summary>
    /// Holds the Attacking animator bool true for one second; the end step also resets AttackVal to
    /// 0.
    /// </summary>
    IEnumerator attackCoroutine()
    {
        OnAttackStart();
        yield return new WaitForSeconds(1);
        OnAttackEnd();
    }
    public Animator playerAnim;
    public bool isAttacking = false;
    public void OnAttackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
    }

    public void OnAttackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    private void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }
    public void animatemode()
    {
		ModeObj.SetActive(true);
	}
    public void OnLeaderboardPressed()
    {
		PlayServicesManager.ShowLeaderboard();
    }

    int chCounter = 0;

	/// <summary>
	/// Moves to the next index and wraps past the end: with three characters, 2 goes to 3 and wraps
	/// to 0. The chosen one is placed at the origin, faces -75 degrees, and all others are hidden.
	/// </summary>
	public void onNextRightPressed()
	{
		chCounter++;
		print(chCounter);
		if (chCounter == characters.Length)
		{
			chCounter = 0;
		}

		characters[chCounter].transform.position = new Vector3(0f, 0f, 0f);
		
		characters[chCounter].transform.localPosition = new Vector3(0f, 0f, 0f);
		
		characters[chCounter].transform.eulerAngles = new Vector3(0, -75, 0);
		characters[chCounter].SetActive(true);
		for (int j = 0; j < characters.Length; j++)
		{
			if (j != chCounter)
			{
				characters[j].SetActive(false);
			}
		}

        isCharacterVisible = true;
	}
	/// <summary>
	/// The mirror of onNextRightPressed: 0 goes to -1 and wraps to the last index.
	/// </summary>
	public void onNextLeftPressed()
	{
		chCounter--;
		print(chCounter);
		if (chCounter == -1)
		{
			chCounter = characters.Length - 1;
		}
		print(chCounter);
		characters[chCounter].transform.position = new Vector3(0f, 0f, 0f);
		
		characters[chCounter].transform.localPosition = new Vector3(0f, 0f, 0f);
		characters[chCounter].SetActive(true);
		characters[chCounter].transform.eulerAngles = new Vector3(0, -75, 0);
		for (int j = 0; j < characters.Length; j++)
		{
			if (j != chCounter)
			{
				characters[j].SetActive(false);
			}
		}
        isCharacterVisible = true;

	}

}
