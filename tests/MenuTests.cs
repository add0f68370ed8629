/*
 * Exercises the main menu: saved currency and energy display, level selection and locks,
 * back-button order, the store, the energy panel and refill, character choice, purchases, the
 * level-up and rating flow, the leaderboard, the player's door entry, and the ad manager's request
 * and show rules. There is no constructor here. Each test writes preferences first and then calls
 * Start, so the menu reads them on load. Panels slide rather than toggle, and Y reads their local
 * height: 0 means on screen and -1000 means off. Energy comes from a stored tick timestamp, and
 * ClockBack moves that timestamp into the past to simulate elapsed time without waiting.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    static float Y (string panel) { return Obj(panel).transform.localPosition.y; }

    /// <summary>
    /// Subtracts the given span in ticks from the stored EnergyTime: 100 s is 1,000,000,000 ticks.
    /// Energy is then computed as if that much more time had passed. long.Parse throws unless the
    /// key holds an integer.
    /// </summary>
    static void ClockBack (double seconds)
    {
        long t = long.Parse(PlayerPrefs.GetString("EnergyTime"));
        PlayerPrefs.SetString("EnergyTime", (t - TimeSpan.FromSeconds(seconds).Ticks).ToString());
    }

    [Fact]
    public void MenuShowsSavedStateAndRefreshesEnergy ()
    {
        PlayerPrefs.SetInt("PlayerCoins", 25);
        PreferenceManager.setPlayerCash(40);
        Start();
        // A fresh profile starts at escape level 1 with item 1 bought and equipped, and the
        // currency labels show the saved 25 coins and 40 cash.
        Assert.Equal(1, PreferenceManager.getEscapeLevel());
        Assert.True(PreferenceManager.getItemBought(1));
        Assert.Equal(1, PreferenceManager.getItemEquipped());
        Assert.Equal("25", Text("coinCurrency"));
        Assert.Equal("40", Text("cashCurrency"));
        Assert.False(Constants.isFirstGameLaunch);
        Assert.Contains("[InAppHandler] billing initialised", Printed);
        EnergyManager.UseEnergy();
        EnergyManager.UseEnergy();
        // The energy label is not live. It still reads 10/10 at 9.5 s and shows 8/10 by 10.5 s.
        // The fill bar's x scale matches 8 of 10.
        Do("wait 9.5");
        Assert.Equal("10/10", Text("energyText"));
        Do("wait 1");
        Assert.Equal("8/10", Text("energyText"));
        Assert.Equal(0.8f, Obj("fill").transform.localScale.x, 3);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PlayLoadsFirstLevelThenOpensLevelScreen ()
    {
        PreferenceManager.setRiotLevel(2);
        Start();
        // The first Play press goes straight to LoadingScene for level 1 and spends energy. After
        // the menu reloads, the same press opens the level screen instead.
        Do("tap MainMenu OnPlayButtonPressed", "wait 1");
        Assert.Contains("[Scene] load LoadingScene", Printed);
        Assert.Equal(1, Constants.Selected_Level);
        Assert.Equal(9, EnergyManager.EnergyValue);
        Do("load Menu", "tap MainMenu OnPlayButtonPressed", "wait 0.6");
        Assert.True(Shown("ModeObj"));
        Assert.Equal(0f, Y("LevelsMain"));
        Assert.False(Shown("PlayButton"));
        // With riot progress at 2, the escape level list still locks level 2.
        Assert.False(Shown("Lock1"));
        Assert.True(Shown("Lock2"));
        // Tapping riot level 3, beyond the stored progress, loads nothing. Riot level 2 loads
        // hintMode and spends energy: 9 to 8.
        Do("tap levels OnModePressed RIOT", "tap levels OnLevelPressed 3", "wait 1");
        Assert.False(Shown("Lock2"));
        Assert.DoesNotContain("load hintMode", Printed);
        Do("tap levels OnLevelPressed 2", "wait 1");
        Assert.Contains("[Scene] load hintMode", Printed);
        Assert.Equal(2, Constants.Selected_Level);
        Assert.Equal(8, EnergyManager.EnergyValue);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BackClosesOverlaysInOrderThenQuits ()
    {
        PreferenceManager.setFirstLaunch();
        Start();
        Do("tap MainMenu OnPlayButtonPressed", "wait 0.6", "tap MainMenu OnEnergyPressed", "tap MainMenu OnAdCashPressed", "wait 0.6");
        Assert.True(Shown("cashPanel"));
        // Each Back closes only the topmost overlay, in the order cash panel, purchase screen,
        // energy panel, level list. Quit happens only when none is open.
        Do("tap MainMenu OnBackButtonPressed", "wait 0.6");
        Assert.False(Shown("cashPanel"));
        Assert.Equal(0f, Y("IAPScreen"));
        Do("tap MainMenu OnBackButtonPressed", "wait 0.6");
        Assert.Equal(-1000f, Y("IAPScreen"));
        Assert.Equal(0f, Y("Energy"));
        Do("tap MainMenu OnBackButtonPressed", "wait 0.6");
        Assert.Equal(-1000f, Y("Energy"));
        Assert.Equal(0f, Y("LevelsMain"));
        Do("tap MainMenu OnBackButtonPressed", "wait 0.6");
        Assert.Equal(-1000f, Y("LevelsMain"));
        Assert.True(Shown("PlayButton") && Shown("topbar"));
        Assert.DoesNotContain("[Application] quit", Printed);
        Do("tap MainMenu OnBackButtonPressed");
        Assert.Contains("[Application] quit", Printed);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StoreScrollsToEquippedAndAttacksOnLeaving ()
    {
        PreferenceManager.setitemBought(2);
        PreferenceManager.setItemEquipped(4);
        Start();
        Do("tap MainMenu onStorePressed", "wait 0.6");
        // The store scroll is positioned according to the equipped item, item 4 here. Each item's
        // label reflects its bought or equipped state.
        Assert.Equal(0.3f, Get<tk2dUIScrollableArea>("StoreScroll").Value, 3);
        Assert.Equal(new[] { "BOUGHT", "BOUGHT", "BUY", "EQUIPPED" }, Enumerable.Range(1, 4).Select(i => Text("Item" + i)));
        Assert.False(Shown("PlayButton"));
        // Leaving the store sets the menu player's Attacking flag. About a second later the flag
        // clears and the Play button returns.
        Do("tap MainMenu OnBackButtonPressed");
        var anim = Get<Animator>("MenuPlayer");
        Assert.True(anim.GetBool("Attacking"));
        Do("wait 1.1");
        Assert.False(anim.GetBool("Attacking"));
        Assert.True(Shown("PlayButton"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EnergyPanelShowsStepsAndRefills ()
    {
        PlayerPrefs.SetInt("PlayerCoins", 15);
        Start();
        for (int i = 0; i < 8; i++)
            EnergyManager.UseEnergy();
        // Eight units are used, leaving 2, and the stored time is moved back 100 s before the
        // panel opens.
        ClockBack(100);
        Do("tap MainMenu OnEnergyPressed", "wait 0.6");
        Assert.Equal(0f, Y("Energy"));
        Assert.Equal("8", Text("energyTime"));
        Assert.True(Shown("energyFillButton"));
        // A refill costs 10 coins (15 to 5), fills energy to 10 and slides the panel away.
        Do("tap MainMenu OnEnergyRefillPressed", "wait 0.6");
        Assert.Equal(10, EnergyManager.EnergyValue);
        Assert.Equal("5", Text("coinCurrency"));
        Assert.Equal("10/10", Text("energyText"));
        Assert.Equal(-1000f, Y("Energy"));
        EnergyManager.UseEnergy();
        // With 5 coins the refill opens the purchase panel instead, and both energy and coins stay
        // as they were.
        Do("tap MainMenu OnEnergyPressed", "tap MainMenu OnEnergyRefillPressed", "wait 0.6");
        Assert.True(Shown("inAppPanel"));
        Assert.Equal(9, EnergyManager.EnergyValue);
        Assert.Equal(5, PreferenceManager.getPlayerCoins());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CharactersWrapAndPlayKeepsChoice ()
    {
        PreferenceManager.setFirstLaunch();
        Start();
        // Character1 is shown first. Right moves to 2 and then wraps to 0, and Left from 0 wraps
        // back to 2.
        Assert.Equal(new[] { false, true, false }, new[] { 0, 1, 2 }.Select(i => Shown("Character" + i)));
        Do("tap MainMenu onNextRightPressed");
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Shown("Character" + i)));
        Do("tap MainMenu onNextRightPressed");
        Assert.Equal(new[] { true, false, false }, new[] { 0, 1, 2 }.Select(i => Shown("Character" + i)));
        Do("tap MainMenu onNextLeftPressed", "wait 1");
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Shown("Character" + i)));
        // One second after switching, Character2 has turned to a y angle between 300 and 310.
        Assert.InRange(Obj("Character2").transform.eulerAngles.y, 300f, 310f);
        Do("tap MainMenu OnPlayButtonPressed");
        Assert.Equal(2, Constants.SelectedPlayer);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CurrencyButtonsOpenIAPAndBillingUpdatesMenu ()
    {
        Start();
        Do("tap MainMenu OnAdCoinsPressed", "wait 0.6");
        Assert.Equal(0f, Y("IAPScreen"));
        // The coins button opens the purchase screen without the cash panel. The cash button shows
        // that panel as well.
        Assert.False(Shown("cashPanel"));
        Do("tap MainMenu OnBackButtonPressed", "wait 0.6", "tap MainMenu OnAdCashPressed", "wait 0.6");
        Assert.True(Shown("cashPanel"));
        PreferenceManager.setPlayerCash(500);
        // Completing a purchase refreshes the cash label from the stored value of 500.
        InAppHandler.CompletePurchase(500);
        Assert.Equal("500", Text("cashCurrency"));
        // The AdStatus message with true records that ads are removed.
        Obj("MainMenu").SendMessage("AdStatus", true);
        Assert.True(PreferenceManager.AdsRemoved);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LevelUpContinueAndRatePrompt ()
    {
        PreferenceManager.setEscapeLevel(2);
        Start();
        Do("tap MainMenu ShowLevelUpScreen 2", "wait 0.6");
        Assert.Equal("2", Text("levelUpScreenVal"));
        Assert.Equal(0f, Y("LevelUp"));
        Assert.Contains("[Sound] levelUpSound plays", Printed);
        Do("tap MainMenu OnLevelUpContinuePressed", "wait 1.1");
        Assert.Equal(-1000f, Y("LevelUp"));
        Assert.Equal(0f, Y("RateUs"));
        // Back does not quit while the rate prompt is open.
        Do("tap MainMenu OnBackButtonPressed");
        Assert.DoesNotContain("[Application] quit", Printed);
        // Later closes the prompt without marking it rated. Yes opens the store page and marks it
        // rated. After that, Continue no longer brings the prompt back.
        Do("tap MainMenu RateUsLATER", "wait 0.6");
        Assert.Equal(-1000f, Y("RateUs"));
        Assert.False(PreferenceManager.HasRatedUs);
        Do("tap MainMenu OnLevelUpContinuePressed", "wait 0.6", "tap MainMenu RateUsYES", "wait 0.6");
        Assert.Equal(-1000f, Y("RateUs"));
        Assert.Contains("[Application] open URL market://", Printed);
        Assert.True(PreferenceManager.HasRatedUs);
        Do("tap MainMenu RateUsNO", "wait 0.6");
        Assert.Equal(-1000f, Y("RateUs"));
        Do("tap MainMenu OnLevelUpContinuePressed", "wait 0.6");
        Assert.Equal(-1000f, Y("RateUs"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LeaderboardAsksPlayServices ()
    {
        Start();
        Do("tap MainMenu OnLeaderboardPressed");
        Assert.Contains("[PlayServices] leaderboard not shown", Printed);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MenuPlayerEntersThroughDoor ()
    {
        Start();
        Do("tap MainMenu enterPlayer", "wait 1");
        Assert.False(Get<EnterExitDoor>("DoorTrigger").overrideMovement);
        // One second after entering, the menu player is partway along z and its Translate
        // parameter is 1. By 2.1 s it rests at z 0 with Translate 0.
        Assert.InRange(Obj("MenuPlayer").transform.localPosition.z, -4.9f, -0.1f);
        Assert.Equal(1f, Get<Animator>("MenuPlayer").GetFloat("Translate"));
        Do("wait 1.1");
        Assert.Equal(0f, Obj("MenuPlayer").transform.localPosition.z, 3);
        Assert.Equal(0f, Get<Animator>("MenuPlayer").GetFloat("Translate"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MissionsLoadAndShowMoPubAds ()
    {
        Start();
        Mission(2);
        Do("wait 0.1");
        // Each mission load raises the ad count and requests an interstitial. The first load asks
        // for the video unit and the second for the interstitial unit. Leaving for the menu shows
        // the loaded ad.
        Assert.Equal(1, AdManager.AD_COUNT);
        Assert.Contains("[MoPub] request interstitial YOUR_MOPUB_VIDEO_AD_UNIT_ID", Printed);
        Assert.Contains("AdloadReq:Level2", Printed);
        Do("tap HUDCamera OnMenuPressed", "wait 1.5");
        Assert.Contains("[MoPub] show interstitial YOUR_MOPUB_VIDEO_AD_UNIT_ID", Printed);
        Assert.Contains("AdDisplayed:Level2", Printed);
        Assert.Contains("[Scene] load Menu", Printed);
        Mission(2);
        Do("wait 0.1");
        Assert.Equal(2, AdManager.AD_COUNT);
        Assert.Contains("[MoPub] request interstitial YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID", Printed);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AdMobRequestsAndShows ()
    {
        // Nothing is loaded yet, so these two calls show nothing. Once the wait has passed, the
        // third call shows an ad, for three requests in all.
        AdManager.ShowAdmobInterstitial();
        AdManager.ShowAdmobInterstitial();
        Assert.DoesNotContain("[AdMob] show", Printed);
        Do("wait 0.1");
        AdManager.ShowAdmobInterstitial();
        Assert.Contains("[AdMob] show interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID", Printed);
        Assert.Equal(3, Printed.Split("[AdMob] request").Length - 1);
        // Once ads are removed, neither showing nor requesting prints any ad output.
        PreferenceManager.AdsRemoved = true;
        int at = Printed.Length;
        Do("wait 0.1");
        AdManager.ShowAdmobInterstitial();
        AdManager.RequestAdMobInterstitial();
        Assert.DoesNotContain("[AdMob]", Printed.Substring(at));
    }

    [Fact]
    public void EnergyRules ()
    {
        PlayerPrefs.SetInt("PlayerCoins", 30);
        PreferenceManager.setFirstLaunch();
        Start();
        // Refilling when energy is full spends no coins, and the panel hides its refill button.
        Do("tap MainMenu OnEnergyRefillPressed", "tap MainMenu OnEnergyPressed");
        Assert.Equal(30, PreferenceManager.getPlayerCoins());
        Assert.Equal("YOUR ENERGY IS CURRENTLY FULL", Text("energyFillText"));
        Assert.False(Shown("energyFillButton"));
        for (int i = 0; i < 10; i++)
            EnergyManager.UseEnergy();
        // With 0 energy, choosing a level loads no scene and opens the energy panel.
        Do("tap MainMenu OnBackButtonPressed", "wait 0.6", "tap MainMenu OnPlayButtonPressed", "tap levels OnLevelPressed 1", "wait 1");
        Assert.DoesNotContain("[Scene] load", Printed);
        Assert.Equal(0f, Y("Energy"));
        Assert.Equal(0, EnergyManager.EnergyValue);
        // Each unit takes 600 s. Going back 1300 s gives 2 units with 100 s toward the third, so 8
        // × 600 − 100 = 4700 s remain until full. Another 500 s completes the third unit.
        ClockBack(2 * 600 + 100);
        Assert.Equal(2, EnergyManager.EnergyValue);
        Assert.Equal(8 * 600 - 100, EnergyManager.RemainingSeconds, 0);
        ClockBack(500);
        Assert.Equal(3, EnergyManager.EnergyValue);
        // A very long gap is capped at 10 units, with 0 seconds remaining.
        ClockBack(100000);
        Assert.Equal(10, EnergyManager.EnergyValue);
        Assert.Equal(0f, EnergyManager.RemainingSeconds);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AdCountRule ()
    {
        // The request and show pair in each of six cycles must use the unit kind listed here, in
        // this order.
        string[] kind = { "VIDEO", "INTERSTITIAL", "VIDEO", "INTERSTITIAL", "INTERSTITIAL", "VIDEO" };
        for (int i = 0; i < 6; i++)
        {
            int at = Printed.Length;
            AdManager.LoadMopub();
            Do("wait 0.1");
            AdManager.ShowMopub();
            Assert.Contains("request interstitial YOUR_MOPUB_" + kind[i] + "_", Printed.Substring(at));
            Assert.Contains("show interstitial YOUR_MOPUB_" + kind[i] + "_", Printed.Substring(at));
        }
        // Once ads are removed, loading and showing print nothing at all.
        PreferenceManager.AdsRemoved = true;
        int from = Printed.Length;
        AdManager.LoadMopub();
        Do("wait 0.1");
        AdManager.ShowMopub();
        Assert.DoesNotContain("[MoPub]", Printed.Substring(from));
        PreferenceManager.AdsRemoved = false;
        from = Printed.Length;
        // Showing straight after loading, with no wait, only requests. Nothing is shown, and a
        // failure is logged.
        AdManager.LoadMopub();
        AdManager.ShowMopub();
        Assert.Contains("[MoPub] request", Printed.Substring(from));
        Assert.DoesNotContain("[MoPub] show", Printed.Substring(from));
        Assert.Contains("AdFailed:Level", Printed.Substring(from));
    }

    [Fact]
    public void LevelBarShowsXPFraction ()
    {
        PreferenceManager.setEscapeLevel(3);
        PreferenceManager.setRiotLevel(3);
        Start();
        Assert.Equal("3", Text("levelNumber"));
        // With escape and riot progress both at 3, the menu shows level 3 and a bar of 1/3. With
        // escape 2 and riot 1, it shows 2 and an empty bar.
        Assert.Equal(1f / 3, Obj("levelBar").transform.localScale.x, 3);
        PreferenceManager.setEscapeLevel(2);
        PreferenceManager.setRiotLevel(1);
        Do("load Menu");
        Assert.Equal("2", Text("levelNumber"));
        Assert.Equal(0f, Obj("levelBar").transform.localScale.x, 3);
    }
}
