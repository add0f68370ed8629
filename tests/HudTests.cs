/*
 * Drives the in-mission HUD through scripted commands and checks the game state that results. It
 * covers the timer, pickups, death and loss, pause, level completion, revive, scene navigation and
 * energy cost. Each test loads a mission by number, and optionally a mode, waits a second, then
 * sends Go to start play. It then issues taps, hits, touches and waits, and asserts on shown
 * objects, label text, the static state in Constants, PreferenceManager and EnergyManager, and the
 * printed log. Most tests finish by requiring that the engine recorded no errors.
 */
using UnityEngine;
using Xunit;

public class HudTests : Play
{
    /// <summary>
    /// Tapping this dismisses the mission briefing. HUD items, enemies and the running timer appear
    /// only after it, as MissionStart asserts.
    /// </summary>
    const string Go = "tap HUDCamera onMissionContinuePressed";

    /// <summary>
    /// xUnit builds a new instance for every test, so each test begins from first-launch
    /// preferences with the game already started.
    /// </summary>
    public HudTests () { PreferenceManager.setFirstLaunch(); Start(); }

    /// <summary>
    /// Takes the printed log from the last "&gt; tap" onward, so an assertion sees only output
    /// caused by the latest tap and not an earlier scene load. Substring throws if no tap has been
    /// printed, because LastIndexOf then returns -1.
    /// </summary>
    string Last { get { return Printed.Substring(Printed.LastIndexOf("> tap")); } }

    /// <summary>
    /// A single enemy hit costs 10 health: in PlayerHitToLoss one hit moves the bar from 0 to 0.1.
    /// Setting health to 10 first makes that hit fatal.
    /// </summary>
    void Die ()
    {
        Get<HealthController>("Indian_fighter").health = 10;
        Do("tap Enemy2 OnWeaponAttackStart", "hit Enemy2Sword Indian_fighter");
    }

    [Fact]
    public void MissionStart ()
    {
        Mission(4);
        Do("wait 1");
        // One second into mission 4 the Level4Door is already unconstrained. The briefing panel
        // sits at local y 0, and the HUD and enemies stay hidden until Go.
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("Level4Door").constraints);
        Assert.Equal(0, Obj("MissionScreen").transform.localPosition.y);
        Assert.False(Shown("hudItems"));
        Assert.False(Shown("Enemy2"));
        Do(Go);
        Assert.True(Shown("hudItems"));
        Assert.True(Shown("Enemy2") && Shown("Prisoner"));
        // Mission 4 starts at 01:00. After 1.01 s it reads 00:59, and the timer sprite's clip
        // width has dropped below 0.99, so the sprite shrinks as time runs out.
        Assert.Equal("01:00", Text("timerText"));
        Do("wait 1.01");
        Assert.Equal("00:59", Text("timerText"));
        Assert.True(Get<tk2dClippedSprite>("TimerSprite").ClipRect.width < 0.99f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("MainControlDoors").constraints);
        // In mission 13 the MainControlDoors stay frozen through 9.9 s of play and are released by
        // 10.1 s, together with the jail door sound.
        Mission(13);
        Do("wait 1", Go, "wait 9.9");
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("MainControlDoors").constraints);
        Do("wait 0.2");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("MainControlDoors").constraints);
        Assert.Contains("[Sound] JailDoorSound plays", Printed);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Pickups ()
    {
        Mission(2);
        Do("wait 1", Go);
        Assert.False(Shown("SuperMoveButton") || Shown("HandAnim"));
        var hc = Get<HealthController>("Indian_fighter");
        // Health starts at 70 so that the health bonus can be seen. It ends at 90, and the bar
        // shows the share of health lost: 10 of 100 gives 0.1.
        hc.health = 70;
        Do("touch CashBonus Indian_fighter", "touch HealthBonus Indian_fighter", "touch TimeBonus Indian_fighter", "wait 1");
        Assert.Equal("10", Text("txtCash"));
        Assert.Equal(10, Constants.cashcollected);
        Assert.Equal(90, hc.health);
        Assert.Equal(0.1f, Get<tk2dUIProgressBar>("healthBar").Value, 3);
        // Without the time bonus the 60-second clock would read 00:59 after one second. The bonus
        // lifts it to 01:14.
        Assert.Equal("01:14", Text("timerText"));
        // A collected cash pickup is destroyed, not just hidden.
        Assert.Null(Obj("CashBonus"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PlayerHitToLoss ()
    {
        Mission(2, Constants.GAME_MODE.SURVIVAL);
        Do("wait 1", Go);
        // The kill count set here is what the loss saves as the survival best, as the later
        // assertion of 3 shows.
        Constants.lastSurvKilled = 3;
        Do("tap Enemy2 OnWeaponAttackStart", "hit Enemy2Sword Indian_fighter");
        Assert.Equal(0.1f, Get<tk2dUIProgressBar>("healthBar").Value, 3);
        Die();
        Assert.Equal(1f, Get<tk2dUIProgressBar>("healthBar").Value);
        Assert.True(Get<Controller3DExample>("Indian_fighter").isDead);
        // For a short time after death the game runs at 0.2 speed and shows the GameObject1
        // overlay with the HUD hidden. The fail screen waits 8 s, and time scale is back at 1 by
        // then.
        Do("wait 0.1");
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Shown("GameObject1"));
        Assert.False(Shown("hudItems"));
        Assert.False(Shown("levelFailComplete"));
        Do("wait 8");
        Assert.True(Shown("levelFailComplete"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("[Sound] playerLoose plays", Printed);
        Assert.Contains("Mission2:Fail", Printed);
        Assert.Equal(3, PreferenceManager.getSurvivalMax());
        Assert.True(Get<AIController>("Enemy2").hudOverride);
        Do("wait 60");
        // Splitting on the message and subtracting one counts how often it occurs. A further 60 s
        // must not play the loss sound again.
        Assert.Equal(1, Printed.Split("[Sound] playerLoose plays").Length - 1);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TimeRunsOut ()
    {
        Mission(2);
        // At 60.5 s after Go the clock reads 00:00, yet the fail is logged only when the fail
        // screen appears 8 s later.
        Do("wait 1", Go, "wait 60.5");
        Assert.Equal("00:00", Text("timerText"));
        Assert.DoesNotContain(":Fail", Printed);
        Do("wait 8");
        Assert.True(Shown("levelFailComplete"));
        Assert.Contains("Mission2:Fail", Printed);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PauseResume ()
    {
        Mission(2);
        // A pause tap before Go has no effect.
        Do("wait 1", "tap HUDCamera OnPausePressed");
        Assert.False(Shown("pausePanel"));
        Do(Go, "tap HUDCamera OnPausePressed", "wait 2");
        Assert.True(Shown("pausePanel"));
        Assert.False(Shown("hudItems"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Constants.IsGamePause);
        // With time scale 0 the clock stays at 01:00 through the 2 s wait.
        Assert.Equal("01:00", Text("timerText"));
        Do("tap HUDCamera OnResumePressed");
        Assert.False(Shown("pausePanel"));
        Assert.True(Shown("hudItems"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Constants.IsGamePause);
        // The back-pause path pauses too, and it also hides the fire buttons.
        Do("tap HUDCamera onBackPause");
        Assert.True(Shown("pausePanel"));
        Assert.False(Shown("fireButtons"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelComplete ()
    {
        PreferenceManager.setEscapeLevel(2);
        PreferenceManager.setRiotLevel(2);
        PreferenceManager.setPlayerCash(5);
        // This spends one unit, so energy is 9 going in. The later assertion expects 10.
        EnergyManager.UseEnergy();
        Mission(2);
        Constants.level = 2;
        Constants.StarsEarned = 3;
        Do("wait 1", Go);
        Do("tap HUDCamera lvlComplete true", "wait 1.1");
        Assert.Equal(3, PreferenceManager.getEscapeLevel());
        Assert.Equal(3, PlayerPrefs.GetInt("LevelStars2"));
        // Completion advances the escape level from 2 to 3, stores the 3 earned stars under the
        // level's key, and adds 10 cash to the 5 already held.
        Assert.Equal(15, PreferenceManager.getPlayerCash());
        Assert.False(Shown("Enemy2"));
        Assert.False(Shown("hudItems"));
        Assert.True(Shown("GameObject0"));
        Assert.False(Shown("levelFailComplete"));
        Do("wait 8");
        Assert.True(Shown("levelFailComplete"));
        // Once the 8 s delay has passed, the level-up panel shows the new level 3, and both it and
        // the rate prompt are slid to y 0.
        Assert.Equal("3", Text("levelUpScreenVal"));
        Assert.Equal(0, Obj("LevelUp").transform.localPosition.y);
        Assert.Equal(0, Obj("RateUs").transform.localPosition.y);
        Assert.Equal(10, EnergyManager.EnergyValue);
        Assert.Contains("Mission2:Success", Printed);
        Assert.Contains("[Sound] BGMusic plays", Printed);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void NextMenuRetry ()
    {
        Mission(1, Constants.GAME_MODE.RIOT);
        // Retry reloads hintMode and Next loads LoadingScene for level 2. Each one spends a unit
        // of energy: 10 to 9 to 8.
        Do("wait 1", "tap HUDCamera onRetryPressed", "wait 1.5");
        Assert.Contains("[Scene] load hintMode", Printed);
        Assert.Equal(9, EnergyManager.EnergyValue);
        Do("wait 1", "tap HUDCamera onNextPressed", "wait 1.5");
        Assert.Contains("[Scene] load LoadingScene", Printed);
        Assert.Equal(2, Constants.Selected_Level);
        Assert.Equal(8, EnergyManager.EnergyValue);
        Do("wait 1", "tap HUDCamera OnMenuPressed", "wait 1.5");
        Assert.Contains("[Scene] load Menu", Printed);
        // Going back to the menu resets the selected mode to ESCAPE, even though this run was
        // RIOT.
        Assert.Equal(Constants.GAME_MODE.ESCAPE, Constants.SelectedGameMode);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Revive ()
    {
        Mission(2);
        Do("wait 1", Go);
        Die();
        Do("wait 8");
        Assert.True(Shown("levelFailComplete"));
        Do("tap HUDCamera OnRevivePressed");
        // The revive path shows an interstitial first. It then restores full health, so the bar
        // reads 0, closes the fail screen, re-enables control and clears the enemy's HUD override.
        Assert.Contains("[MoPub] show interstitial", Printed);
        Assert.Equal(100, Get<HealthController>("Indian_fighter").health);
        Assert.Equal(0f, Get<tk2dUIProgressBar>("healthBar").Value);
        Assert.False(Shown("levelFailComplete"));
        Assert.True(Shown("hudItems"));
        Assert.False(Get<Controller3DExample>("Indian_fighter").isDead);
        Assert.True(Get<Controller3DExample>("Indian_fighter").enabled);
        Assert.False(Get<AIController>("Enemy2").hudOverride);
        Do("wait 0.3");
        // Between 0.3 s and 6.3 s after reviving, the body renderer and character controller are
        // off, so the player is invisible and cannot collide. Both are back on afterwards.
        Assert.False(Get<SkinnedMeshRenderer>("body").enabled);
        Assert.False(Get<CharacterController>("Indian_fighter").enabled);
        Do("wait 1");
        Assert.Equal("05:00", Text("timerText"));
        Do("wait 5");
        Assert.True(Get<SkinnedMeshRenderer>("body").enabled);
        Assert.True(Get<CharacterController>("Indian_fighter").enabled);
        Do("wait 4");
        // Four seconds later the interstitial state has returned to LOADED, ready for another
        // revive.
        Assert.Equal(MoPubManager.INTERSTITIAL_STATES.LOADED, MoPubManager.INTERSTITIAL_AD_STATE);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MissionText ()
    {
        Mission(5);
        Do("wait 1", "tap HUDCamera setMissionDetailText Escape the castle");
        Assert.Equal("Escape the castle", Text("missionDetail"));
        // The second label joins "Night", two spaces and the mission number.
        Assert.Equal("Night  5", Text("missionDetail1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TimerTextAndEnd ()
    {
        Mission(2);
        Get<HudScript>("HUDCamera").timeToComplete = 605;
        Do("wait 1", Go);
        // Time to complete is formatted as minutes:seconds: 605 = 10 × 60 + 5 gives 10:05.
        Assert.Equal("10:05", Text("timerText"));
        Mission(2);
        Get<HudScript>("HUDCamera").timeToComplete = 3;
        // With a 3-second clock the level is completed at 1 s. The clock still runs down to 00:00,
        // but completion prevents game over, the fail log and the loss sound.
        Do("wait 1", Go, "wait 1", "tap HUDCamera lvlComplete true", "wait 10");
        Assert.Equal("00:00", Text("timerText"));
        Assert.False(Constants.isGameOver);
        Assert.DoesNotContain(":Fail", Printed);
        Assert.DoesNotContain("playerLoose plays", Printed);
    }

    [Fact]
    public void ReviveNeedsLoadedAd ()
    {
        Mission(2);
        Do("wait 1", Go);
        Die();
        Do("wait 8");
        // Revive is refused both while the ad is loading and while one is showing. Health stays 0
        // and the fail screen stays up.
        foreach (var s in new[] { MoPubManager.INTERSTITIAL_STATES.LOADING, MoPubManager.INTERSTITIAL_STATES.SHOWN })
        {
            MoPubManager.INTERSTITIAL_AD_STATE = s;
            Do("tap HUDCamera OnRevivePressed");
            Assert.Equal(0, Get<HealthController>("Indian_fighter").health);
            Assert.True(Shown("levelFailComplete"));
        }
        Assert.DoesNotContain("[MoPub] show", Printed);
    }

    [Fact]
    public void UnlockOnlyFurthest ()
    {
        PreferenceManager.setEscapeLevel(5);
        PreferenceManager.setRiotLevel(2);
        Mission(2);
        // With escape progress at 5, completing mission 2 changes nothing, and riot progress is
        // untouched.
        Do("wait 1", Go, "tap HUDCamera lvlComplete true");
        Assert.Equal(5, PreferenceManager.getEscapeLevel());
        Assert.Equal(2, PreferenceManager.getRiotLevel());
        Mission(1, Constants.GAME_MODE.RIOT);
        // The stored level advances only when the completed mission equals it: riot 1 leaves 2
        // alone, while riot 2 raises it to 3.
        Do("wait 1", Go, "tap HUDCamera lvlComplete true");
        Assert.Equal(2, PreferenceManager.getRiotLevel());
        Mission(2, Constants.GAME_MODE.RIOT);
        Do("wait 1", Go, "tap HUDCamera lvlComplete true");
        Assert.Equal(3, PreferenceManager.getRiotLevel());
        Assert.Equal(5, PreferenceManager.getEscapeLevel());
    }

    [Fact]
    public void NextEnergy ()
    {
        // This leaves exactly one unit of energy.
        for (int i = 0; i < 9; i++)
            EnergyManager.UseEnergy();
        Mission(5);
        Do("wait 1", "tap HUDCamera onNextPressed", "wait 1.5");
        Assert.Contains("[Scene] load LoadingScene", Printed);
        Assert.Equal(0, EnergyManager.EnergyValue);
        Do("wait 1", "tap HUDCamera onNextPressed", "wait 1.5");
        Assert.Contains("[Scene] load Menu", Printed);
        // With 0 energy, Next goes to the menu instead, yet the selected level still advances to
        // 7.
        Assert.Equal(7, Constants.Selected_Level);
        EnergyManager.FillEnergy();
        Mission(13);
        Do("wait 1", "tap HUDCamera onNextPressed", "wait 1.5");
        Assert.Contains("[Scene] load Menu", Last);
        // From mission 13, Next goes to the menu and spends no energy.
        Assert.Equal(10, EnergyManager.EnergyValue);
        Mission(3);
        Do("wait 1", "tap mainCameraActivation mainCameraActivate", "tap HUDCamera onNextPressed", "wait 1.5");
        // On the first run through mission 3, Next records the third-level flag and returns to the
        // menu. The second run loads the next level. Last keeps the first run's log lines from
        // satisfying the second assertion.
        Assert.Equal(1, PreferenceManager.getThirdlevel());
        Assert.Contains("[Scene] load Menu", Last);
        Mission(3);
        Do("wait 1", "tap mainCameraActivation mainCameraActivate", "tap HUDCamera onNextPressed", "wait 1.5");
        Assert.Contains("[Scene] load LoadingScene", Last);
    }
}
