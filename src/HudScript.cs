/*
 * Runs one mission's heads-up display and its ending. The countdown and its clipping bar start
 * when the mission screen is dismissed, and pickups and hits keep the cash text and health bar
 * current. A loss (death, timer expiry or PlayerScript.OnGameOver) or a win (lvlComplete) plays a
 * camera effect, shows the result panel, saves progress and logs analytics. Shared state lives in
 * static Constants and PreferenceManager values, which OnEnable resets for the run. Menu, next,
 * retry and revive show an interstitial first when one is loaded, and setCameraObjects, run in
 * Start, replaces player and both camera effects with children of the chosen fighter.
 */
using System;
using GameAnalyticsSDK;
using UnityEngine;

public class HudScript : MonoBehaviour
{
    public SkinnedMeshRenderer person_cap_mesh;
    public SkinnedMeshRenderer person_body_mesh;
    private bool reviveloadflag = false;
    public bool missionStarted;
    public GameObject PropPositions, BgNext;
    public GameObject playerSetup;
    public AudioSource FollowMe;
    public GameObject cameraEffect;
    public GameObject cameraEffect2;
    public tk2dCamera hudCamera;
    public tk2dClippedSprite TimerSprite;
    public TextMesh timerText;
    public AudioSource playerWin;
    public AudioSource playerLoose, BGMusic;
    public GameObject KickButton, SuperMove;
    public tk2dUIProgressBar healthBar;
    public GameObject timepanel;
    public GameObject player;
    public TextMesh txtCash;
    public TextMesh txtCoin;
    public TextMesh txtLvl;
    public TextMesh txtEnemyCount;
    public TextMesh txtEscapeCount;
    public TextMesh missionDetail, missionDetail1;
    public GameObject HealthBar;
    public GameObject PowerBar;
    public tk2dSprite hBarSprite;
    public GameObject levelFailComplete;
    public GameObject hudItems;
    public GameObject gameItems;
    public GameObject pausePanel;
    private float currentPower;
    public AudioSource plusBtnSound;
    public StickManSpawnManager spawnManager;
    public GameObject healthPlayerImage;
    /// <summary>
    /// Cash picked up in this run only. Constants.cashcollected is the shared copy and is reset in
    /// OnEnable. lvlComplete adds the scene's bonuses to this value before banking it.
    /// </summary>
    private int collectedCash;
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray MissionScreen;
    public AnimateTweenUsingPositionArray EquipPanel;
    public TextMesh levelUpScreenVal;
    public AudioSource levelUpSound;
    public bool GameCompleteEarned = false;
	public GameObject fistbutton;
    /// <summary>
    /// Set to true by both the win sequence and the loss sequence, and read through getLevelOver.
    /// </summary>
    private bool levelOver = false;
    public GameObject GunBuuton;
    public string zoneId;
    public MultiplayerCameraAffect mca;
    public GameObject fireButtons;
    //Time to complete
    public int timeToComplete = 60; //in seconds
    /// <summary>
    /// Remaining whole seconds shown by startTimer. onTimePicked adds to it and the revive path
    /// overwrites it.
    /// </summary>
    private int TimeToComplete_Timer;
    /// <summary>
    /// Fraction of the timer bar removed per second. It is 1/timeToComplete at the start and is
    /// recomputed by onTimePicked.
    /// </summary>
    private float rate;
    /// <summary>
    /// Visible width of the timer bar, from 1 down to 0, used as the clip-rect width.
    /// </summary>
    private float i_timerBar;
    /// <summary>
    /// Handles are kept so gameOver and the revive path can stop the running countdown and bar
    /// before any restart.
    /// </summary>
    private Coroutine timerRoutine;
    private Coroutine timerProgressRoutine;
    public static event System.Action OnRefillBtnPressed;
    public void setLevelOver()
    {
        levelOver = true;
    }

    public bool getLevelOver()
    {
        return levelOver;
    }

    /// <summary>
    /// Resets per-run static state and gameplay flags before anything else reads them. Level 4
    /// doors are unfrozen and survival hides the timer panel. The super move button appears once
    /// its tutorial flag is 1, or from level 3 up.
    /// </summary>
    void OnEnable()
    {
        Constants.IsGamePause = false;
        if (Constants.Selected_Level == 4)
        {
            UnlockLevel4doors();
        }
        
        if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
        {
            timepanel.SetActive(false);
        }
        if (PreferenceManager.getSuperMoveTutorial() == 1)
        {
            SuperMove.SetActive(true);
        }
        if (Constants.Selected_Level >= 3)
        {
            SuperMove.SetActive(true);
        }

        // Paired with the unsubscribe in OnDisable, so a disabled HUD is not called when the
        // player's game-over event fires.
        PlayerScript.OnGameOver += gameOver;
        AdManager.LoadMopub();
        Constants.cashcollected = 0;
        Constants.lastSurvKilled = 0;
        // isGameOver stays true through play and a loss. Only the win sequence sets it false,
        // which keeps startTimer's expiry from ending a won mission.
        Constants.isGameOver = true;
    }

    private void UnlockLevel4doors()
    {
        var doors = GameObject.FindGameObjectsWithTag("Level4Door");
        foreach (var door in doors)
        {
            // Clearing every constraint lets physics move the door, which is how these doors open.
            // OpenJailDoors does the same for level 13.
            door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        }
    }

    void OnDisable()
    {
        PlayerScript.OnGameOver -= gameOver;
    }

    void Start()
    {
        // Must run first, since the end sequences and playermovementdisabled use the player and
        // camera-effect objects it sets. The HUD then stays hidden behind the mission screen,
        // moved to position 0, until onMissionContinuePressed.
        setCameraObjects();
        UpdateCash();
        hudItems.SetActive(false);
        MissionScreen.MoveToPostion(0, false, 0);
       
    }

    public void onCashPicked(int val)
    {
        collectedCash += val;
        // Both totals grow together. The field is what this HUD banks on a win; the static copy is
        // shared outside it.
        Constants.cashcollected += val;
        UpdateCash();
    }

    public void onHealthPicked(int val)
    {
        var controller = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
        // A dead player (health 0) or one already at full gets nothing. The bar is refreshed
        // either way with the health-to-total ratio.
        if (controller.health != 0 && (controller.health < controller.TotalHealth))
        {
            controller.health += val;
         }
        updateHealthBar(controller.health / controller.TotalHealth);

    }

    /// <summary>
    /// Adds seconds to the countdown and sets the bar rate so that what is left of the bar lasts
    /// the new total. For example, half the bar and 30 seconds left plus 10 gives 0.5/40 per second.
    /// </summary>
    public void onTimePicked(int val)
    {
        TimeToComplete_Timer += val;
        rate = i_timerBar / TimeToComplete_Timer;
    }

    /// <summary>
    /// Refreshes the bar with the ratio, so 30 of 120 gives 0.25, and at zero or below ends the
    /// game. In survival the kill count is saved as the last score and copied to the best when
    /// higher, so 12 kills against a best of 9 stores 12.
    /// </summary>
    public void onPlayerHit(float health,float MaxHealth)
    {
        updateHealthBar(health / MaxHealth);

        if (health <= 0)
        {
            gameOver();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
            {
                PreferenceManager.setSurvLast(Constants.lastSurvKilled);
                if (PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax())
                {
                    PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
                }
            }
        }
    }

    /// <summary>
    /// Counts down once per second from timeToComplete, formatting minutes and seconds, so 75 shows
    /// 01:15. The loop also runs at 0, so 60 seconds gives 61 ticks ending at 00:00. After that, a
    /// mission not already won ends in gameOver.
    /// </summary>
    private System.Collections.IEnumerator startTimer()
    {
        TimeToComplete_Timer = timeToComplete;
        while (TimeToComplete_Timer >= 0)
        {
            int mins = TimeToComplete_Timer / 60;
            int secs = TimeToComplete_Timer % 60;
            timerText.text = mins.ToString("00") + ":" + secs.ToString("00");
            TimeToComplete_Timer--;
            yield return new WaitForSeconds(1.0f);
        }
        if (Constants.isGameOver)
        {
            gameOver();
        }
    }

    /// <summary>
    /// Shrinks the bar every frame by deltaTime times rate, so with timeToComplete 60 it loses 1/60
    /// per second and empties in about a minute. The clip rect keeps only the left i_timerBar of
    /// the sprite, and the loop stops once the width reaches zero or less.
    /// </summary>
    private System.Collections.IEnumerator TimerProgress()
    {
        rate = 1f / timeToComplete;
        i_timerBar = 1;
        while (i_timerBar > 0)
        {
            i_timerBar -= Time.deltaTime * rate;
            TimerSprite.ClipRect = new Rect(0f, 0f, i_timerBar, 1f);

            yield return 0;
        }
    }

    public void updateHUD(){
    
    }

    public  void OnPausePressed()
    {
        // Acts only once the mission has begun, so the pause button does nothing while the mission
        // screen is up.
        if (missionStarted)
        {

            Constants.IsGamePause = true;
            hudItems.SetActive(false);
            pausePanel.SetActive(true);
            Methods.pauseGame();
        }
	}

    public void OnResumePressed()
    {
        Constants.IsGamePause = false;
        // The HUD comes back only if the mission has started. The pause and equip panels are
        // dismissed when they exist.
        if (missionStarted)
        {
            hudItems.SetActive(true);

        }

        if (pausePanel != null)
        pausePanel.SetActive(false);

        if (EquipPanel!=null)
        {
            EquipPanel.MoveToPostion(1, false, 0);
        }

        Methods.resumeGame();
    }

    public void OnMenuPressed()
    {
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        Methods.resumeGame();
        StartCoroutine("onMenuPressedRoutine");
    }
    private System.Collections.IEnumerator onMenuPressedRoutine()
    {
        // With an interstitial loaded, it is shown and the routine waits one second; otherwise
        // only one fixed-update step passes. Both branches load the menu, and the promo branch
        // first clears retryWithPromoTank and records hasPlayedWithPromo.
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            showAd();
            yield return new WaitForSeconds(1f);

        }
        else
        {
            yield return new WaitForFixedUpdate();
        }

        if (Constants.retryWithPromoTank)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;

            Application.LoadLevel("Menu");

            yield break;
        }
        Application.LoadLevel("Menu");
    }

    public void onNextPressed()
    {
        BgNext.SetActive(true);
        Methods.resumeGame();

        // On level 3, until the third-level preference is set, Next goes to the menu once and
        // marks that preference, so later level 3 wins continue normally.
        if (Constants.Selected_Level == 3 && PreferenceManager.getThirdlevel() != 1)
        {
            StartCoroutine("onMenuPressedRoutine");
            PreferenceManager.SetThirdlevel();
        }
        else
        {
            StartCoroutine("onNextPressedRoutine");
        }
    }
    private System.Collections.IEnumerator onNextPressedRoutine()
    {
        // Waits to the end of the frame, then shows a loaded ad in the same way as
        // onMenuPressedRoutine.
        yield return new WaitForEndOfFrame();
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            showAd();
            yield return new WaitForSeconds(1f);

        }
        else
        {
            yield return new WaitForFixedUpdate();
        }

        Constants.OnNextPressed= true;
        // The level is raised before the energy check, so the limit applies to the next level.
        // Winning level 13 makes it 14 and sends the player to the menu.
        Constants.Selected_Level++;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionComplete:Continue");
        // One energy unit is spent and the loading scene entered when the new level is below 14
        // and enough energy remains; otherwise the menu is loaded.
        if (EnergyManager.HasEnoughEnergyToPlay() && Constants.Selected_Level < 14)
        {
            EnergyManager.UseEnergy();
            Application.LoadLevel("LoadingScene");
        }
        else
        {
            Application.LoadLevel("Menu");
        }
    }
    private void showAd()
    {
		AdManager.ShowMopub();
    }

    private void UpdateCash()
    {
        Methods.UpdateText(txtCash, collectedCash.ToString());
    }

    public void updateHealthBar(float hp)
    {

        // The bar is driven inverted: 0.25 health gives 0.75, so Value measures the health lost.
        healthBar.Value = 1f - hp;
    }

    public void gameOver()
    {
        // The countdown stops with the loss, so it cannot end the mission again; a revive restarts it.
        if (timerRoutine != null)
            StopCoroutine(timerRoutine);
        // The lose sound plays now. Background music restarts five scaled seconds later, and
        // player control is cut half a second in.
        Methods.resumeGame();
        playerLoose.Play();
		Invoke ("ResumeBgMusic", 5);
        StartCoroutine(showGameoverAfterDelay());
        Invoke("playermovementdisabled", 0.5f);
      
    }

    private System.Collections.IEnumerator showGameoverAfterDelay()
    {
        // Every enemy is calmed and told its attack ended, and hudOverride is set so the revive
        // path can undo it.
        var Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (var Enemy in Enemies)
        {
            Enemy.GetComponent<AIController>().hudOverride = true;
            Enemy.GetComponent<AIController>().setIsAlert(false);
            Enemy.GetComponent<AIController>().OnAttackEnd();
         
            
        }
        setLevelOver();
        Constants.isGameOver = true;
        hudItems.SetActive(false); 
        if (cameraEffect2 != null)
        {
            // Unparented so the effect no longer follows the fighter while the world plays at 0.2
            // speed; resetTimeScale restores normal speed when the spin finishes. WaitForSeconds
            // counts scaled time, so the two-second wait lasts longer while the slow motion holds.
            cameraEffect2.transform.parent = null;
            Time.timeScale = 0.2f;
           

            cameraEffect2.SetActive(true);
            LeanTween.rotateY(cameraEffect2, -500, 1).onComplete += resetTimeScale;
            yield return new WaitForSeconds(2);
        }
        else
        {
            yield return new WaitForSeconds(2);
        }
       
        // The result panel appears only after the effect. It is followed by a design event in two
        // forms and a progression Fail under "Castle" for the mission number.
        levelFailComplete.gameObject.SetActive(true);
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Fail");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Fail");
    
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Fail, "Castle", "MissionFail", "Mission" + Constants.Selected_Level, 0);


    }

    private void onRetryPressed()
    {
        Methods.resumeGame();
        StartCoroutine("onRetryPressedRoutine");
    }
    /// <summary>
    /// As in the menu routine, a promo retry returns to the menu. Otherwise one energy unit is
    /// spent and the mission is reloaded: the hintMode scene for RIOT, the castle scene for other
    /// modes. Without energy the menu loads.
    /// </summary>
    private System.Collections.IEnumerator onRetryPressedRoutine()
    {
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            showAd();
            yield return new WaitForSeconds(1f);

        }
        else
        {
            yield return new WaitForFixedUpdate();
        }
        if (Constants.retryWithPromoTank)
        {
			Constants.retryWithPromoTank=false;
			Constants.hasPlayedWithPromo = true;

			Application.LoadLevel("Menu");

            yield break; 
        }
        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            EnergyManager.UseEnergy();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                Application.LoadLevel("hintMode");
            }
            else
            {
                Application.LoadLevel("castle medieval env");
            }
        }
        else
        {
            Application.LoadLevel("Menu");
        }
    }
    
    public void setMissionDetailText(string txt)
    {
        Methods.UpdateText(missionDetail, txt);
        
        // The second text names the night by level number, for example "Night  7" for level 7,
        // with two spaces.
        Methods.UpdateText(missionDetail1, "Night  " + Constants.Selected_Level);
    }

    /// <summary>
    /// Starts play: dismisses the mission screen, shows the HUD, has the spawn manager enable
    /// enemies and starts both timer coroutines, keeping their handles. Level 3 sets BeginPressed,
    /// and level 13 opens its jail doors ten seconds later.
    /// </summary>
    public void onMissionContinuePressed()
    {
        missionStarted = true;
        MissionScreen.MoveToPostion(1, false, 0);
        hudItems.SetActive(true);
        spawnManager.EnableEnemies();
        if (Constants.Selected_Level == 3)
        {
            Constants.BeginPressed = true;
        }
        if (Constants.Selected_Level == 13)
        {
            
            Invoke("OpenJailDoors", 10f);
        }
        timerProgressRoutine = StartCoroutine(TimerProgress());
        timerRoutine = StartCoroutine(startTimer());
    }
    public void playfollowme()
    {
        Methods.playSound(FollowMe);
    }
    /// <summary>
    /// Stops movement input and the walk blend, and makes the weapon's body kinematic so physics no
    /// longer moves it. The revive path and Wait_Blinker turn these back on.
    /// </summary>
    public void playermovementdisabled()
    {
        player.GetComponent<CharacterController>().enabled = false;
        player.GetComponent<Controller3DExample>().enabled = false;
        player.GetComponent<Animator>().SetFloat("Translate",0);
        player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody>().isKinematic = true;
    }
    public void DisableAllEnemies()
    {
        var enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (var enemy in enemies)
        {
            enemy.SetActive(false);
        }
    }

	public void lvlComplete(bool isescapelevel)
    {
        // Stars are saved first. Enemies are disabled a second later and control is cut after half
        // a second.
        PreferenceManager.setLevelStars(Constants.Selected_Level, Constants.StarsEarned);
        Invoke("DisableAllEnemies", 1);
        playerWin.Play();
		Invoke ("ResumeBgMusic", 5);
        Invoke("playermovementdisabled", 0.5f);
        
        int cash = PreferenceManager.getPlayerCash();
        // Each object tagged CashBonus adds its value before banking. With 500 stored, 40 picked
        // up and bonuses of 10 and 20, the saved total is 570.
        var bonuses = GameObject.FindGameObjectsWithTag("CashBonus");
        foreach (var bonus in bonuses)
        {
            collectedCash += bonus.GetComponent<Bonus>().value;
        }
        PreferenceManager.setPlayerCash(cash + collectedCash);
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Success");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Success");
  
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Complete, "Castle", "MissionComplete", "Mission" + Constants.Selected_Level, 0);

        // Progress unlocks only when the finished level is the saved frontier. With escape level
        // 5, winning 5 stores 6, while replaying 3 changes nothing.
        if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
        {
            if (PreferenceManager.getEscapeLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setEscapeLevel(PreferenceManager.getEscapeLevel() + 1);
               
            }
        }
        else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            if (PreferenceManager.getRiotLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setRiotLevel(PreferenceManager.getRiotLevel() + 1);

            }
           


        }
        StartCoroutine(showLvlCompleteAfterDelay(isescapelevel));


     }

    private System.Collections.IEnumerator showLvlCompleteAfterDelay(bool isescapelevel)
    {
        // isGameOver false marks the win, so a still-running startTimer ends without calling
        // gameOver. With a camera effect, the panel is shown by the tween chain through SlowZoom
        // and rotateCamera, and animator State 20 is set 1.5 scaled seconds in.
        setLevelOver();
        Constants.isGameOver = false;
        hudItems.SetActive(false); 
        if (cameraEffect != null)
        {
            cameraEffect.SetActive(true);
            LeanTween.moveLocalY(cameraEffect, 0.68f, 2).onComplete += SlowZoom;
            yield return new WaitForSeconds(1.5f);
            player.GetComponent<Animator>().SetInteger("State", 20);
        }
        else
        {
            yield return new WaitForSeconds(2);
            // A level-up screen is shown only when the saved XP level has passed the recorded
            // level and the recorded level is not 0. The recorded level is then brought up to
            // date, so the screen shows once per level.
            if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
            {
                ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
                Constants.level = PreferenceManager.getXP_LEVEL();
            }
            levelFailComplete.gameObject.SetActive(true); 
        }
        
    }

    private void resetTimeScale()
    {
        Time.timeScale = 1;
    }
    private void SlowZoom()
    {
        LeanTween.rotateX(cameraEffect, 11.26f, 0.5f).onComplete += RotateCameraInvoker;

    }
    private void RotateCameraInvoker()
    {
        StartCoroutine(rotateCamera());
    }
    /// <summary>
    /// Last step of the win camera chain. It spins the effect a full turn at 0.4 speed, then runs
    /// the same level-up check as the no-effect path and shows the panel.
    /// </summary>
    private System.Collections.IEnumerator rotateCamera()
    {
        Time.timeScale = 0.4f;
        LeanTween.rotateY(cameraEffect, 360, 1).onComplete += resetTimeScale;
        yield return new WaitForSeconds(1.5f);
         if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
            {
                ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
                Constants.level = PreferenceManager.getXP_LEVEL();
            }
        levelFailComplete.gameObject.SetActive(true); 
    }

    /// <summary>
    /// Unlike OnPausePressed, it needs no started mission, leaves IsGamePause unchanged and also
    /// hides the fire buttons.
    /// </summary>
    public void onBackPause()
    {
        Methods.pauseGame();
        hudItems.SetActive(false);
        pausePanel.SetActive(true);
        fireButtons.SetActive(false);
    }

    private void OnLevelUpContinuePressed()
    {
        LevelUp.MoveToPostion(1, false, 0, () =>
        {
        });
    }
    /// <summary>
    /// Showing the new level also refills energy. From level 3 on, players who have not rated also
    /// get the rating panel.
    /// </summary>
    private void ShowLevelUpScreen(int level)
    {
        levelUpScreenVal.text = level.ToString();
        LevelUp.MoveToPostion(0, false, 0);
        EnergyManager.FillEnergy();
        Methods.playSound(levelUpSound);
		Invoke ("ResumeBgMusic", 5);

        if (!PreferenceManager.HasRatedUs && level >= 3)
        {
            RateUs.MoveToPostion(0, false, 0);
        }

    }
	public void ResumeBgMusic(){
		BGMusic.Play();
	}
	private void loadAd()
	{
		AdManager.LoadMopub();
	}
    #region ratePanelCallbacks
    /// <summary>
    /// Both YES and NO set HasRatedUs, so the level-up screen stops offering the panel; LATER only
    /// hides it.
    /// </summary>
    private void RateUsYES()
    {
        PreferenceManager.HasRatedUs = true;
        Application.OpenURL(Constants.APST_IOS_AVENGERS_APP_LINK);
    }

    private void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1, false, 0);
    }

    private void RateUsLATER()
    {
        RateUs.MoveToPostion(1, false, 0);
    }




    #endregion

    /// <summary>
    /// Revive happens only when an interstitial is loaded; otherwise the press does nothing. Health
    /// goes back to 100 through onPlayerHit(100, 100), which redraws the bar without ending the
    /// game, and enemies lose hudOverride.
    /// </summary>
    private void OnRevivePressed()
    {
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            showAd();
            player.GetComponent<Animator>().SetTrigger("Revive");
            player.GetComponent<Animator>().SetInteger("State", 0);
            player.GetComponent<HealthController>().health = 100;
            onPlayerHit(100, 100);
            cameraEffect2.SetActive(false);
            levelFailComplete.SetActive(false);
            hudItems.SetActive(true);
            player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody>().isKinematic = false;
            player.GetComponent<Controller3DExample>().enabled = true;
            player.GetComponent<Controller3DExample>().isDead = false;
            var Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
            foreach (var Enemy in Enemies)
            {
                Enemy.GetComponent<AIController>().hudOverride = false;
            }
            
            // Wait_Blinker re-enables the CharacterController after blinking; the controller
            // script is enabled above.
            StartCoroutine(Wait_Blinker());
            if (timerRoutine != null)
                StopCoroutine(timerRoutine);
            // StartCoroutine runs startTimer to its first yield at once, so the 300 set below
            // replaces the countdown value it set. The bar restarts full at the rate of
            // 1/timeToComplete.
            timerRoutine = StartCoroutine(startTimer());
            if (timerProgressRoutine != null)
                StopCoroutine(timerProgressRoutine);
            timerProgressRoutine = StartCoroutine(TimerProgress());
             i_timerBar = 1;
             TimeToComplete_Timer = 300;
             // Requests the next interstitial ten scaled seconds later.
             Invoke("loadAd", 10);
            
        }
        
    }
    private void ShowReviveAd()
    {

    }
    /// <summary>
    /// Level 13's main-control doors are unfrozen like the level 4 doors, and the sound on the
    /// object tagged JailDoorSound plays.
    /// </summary>
    private void OpenJailDoors()
    {
        var doors = GameObject.FindGameObjectsWithTag("MainControlDoors");
        foreach (var door in doors)
        {
            door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        }
        GameObject.FindGameObjectWithTag("JailDoorSound").GetComponent<AudioSource> ().Play ();
    }

    /// <summary>
    /// After 0.1 seconds, hides and shows both meshes five times in half-second steps, about 5.1
    /// seconds in all. The CharacterController is off throughout, so the player cannot move while
    /// blinking.
    /// </summary>
    private System.Collections.IEnumerator Wait_Blinker() {

		yield return new WaitForSeconds (0.1f);
        int counter = 5;
		player.GetComponent<CharacterController> ().enabled = false;
        while (counter > 0)
        {
            Debug.Log("Wait");
			person_body_mesh.enabled = false; 
			person_cap_mesh.enabled = false; 
			yield return new WaitForSeconds (0.5f); 
			person_body_mesh.enabled = true; 
			person_cap_mesh.enabled = true;  
			yield return new WaitForSeconds (0.5f); 
            counter--;
        }
		player.GetComponent<CharacterController> ().enabled = true;
	}


    /// <summary>
    /// SelectedPlayer 0 picks the child "Indian_fighter" and any other value picks "Fighter". That
    /// fighter's children GameObject0 and GameObject1 become the win and loss camera effects, and
    /// the fighter becomes player, replacing whatever the inspector set.
    /// </summary>
    private void setCameraObjects()
    {
        Transform fighter;

        if (Constants.SelectedPlayer == 0)
        {
            fighter = playerSetup.transform.FindChild("Indian_fighter");
        }
        else
        {
            fighter = playerSetup.transform.FindChild("Fighter");
        }

        cameraEffect = fighter.transform.FindChild("GameObject0").gameObject;
        cameraEffect2 = fighter.transform.FindChild("GameObject1").gameObject;
        
        player = fighter.gameObject;

        // The special health-bar background is shown only for that fighter and hidden otherwise.
        if (player.name == "Indian_fighter")
        {
			GameObject indianBackground = healthPlayerImage.transform.FindChild ("Healthbar-bg_indian").gameObject;
			indianBackground.SetActive (true);
        }
        else 
		{
			GameObject indianBackground = healthPlayerImage.transform.FindChild ("Healthbar-bg_indian").gameObject;
			indianBackground.SetActive (false);
		
		}


    }
}
