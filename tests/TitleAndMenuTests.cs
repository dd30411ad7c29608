/*
 * Covers the title screen's first-launch and later-launch paths, and the main menu's labels,
 * tutorial steps, buttons and rewarded video. The isFirstTime key carries the tutorial step
 * between screens. Tests seed it, open a screen, run one frame, then check both the screen and the
 * step saved afterwards. Output gathers console lines so link and quit calls can be counted.
 */
using System;
using UnityEngine;
using Xunit;

public class TitleAndMenuTests : Host
{
    [Fact]
    public void FirstLaunchGrantsAndPlaysTheFirstLevel_LaterLaunchGoesToTheMenu()
    {
        // Set every skull reward flag so the test can see the first launch clear all six.
        foreach (string flag in SkullFlags) PlayerPrefs.SetInt(flag, 1);
        TaptoPlayScript title = Open<TaptoPlayScript>();
        // On the first launch the privacy panel shows and the starting grant is 3 fuel, 20 gold
        // and 5000 money. LoadMenuScene then goes straight to the first level and saves step 1.
        Engine.Run(0);
        Assert.True(title.privacyPanl.activeSelf);
        Assert.Equal(new[] { 3, 20, 5000 }, new[] { P.Fuel, P.Gold, P.Money });
        title.LoadMenuScene();
        Engine.Run(0);
        Assert.Equal("new ligh01", Scene);
        Assert.True(title.loading.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isFirstTime"));
        foreach (string flag in SkullFlags) Assert.Equal(0, PlayerPrefs.GetInt(flag));

        // On a later launch the saved prefs mean no privacy panel and a load of the menu instead.
        // Nothing is granted again, so gold stays at the 7 set here.
        Relaunch();
        P.Gold = 7;
        title = Open<TaptoPlayScript>();
        Assert.False(title.privacyPanl.activeSelf);
        title.LoadMenuScene();
        Engine.Run(0);
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(new[] { 3, 7, 5000 }, new[] { P.Fuel, P.Gold, P.Money });
        Assert.Contains("OpenURL https://privacy.example/privacy-policy", Output(title.PrivacyPolicyBtn));
    }

    [Fact]
    public void MainMenuShowsBalancesAndFollowsFuelAndTheSquadTutorial()
    {
        P.Gold = 4;
        P.Money = 50;
        P.Phone = 2;
        // Current level 4 is expected to fill the stat bar to 0.2. Step 5 shows the tutorial on
        // the squad button and saves step 6.
        GameManager.Instance.CurrentLevel = 4;
        PlayerPrefs.SetInt("isFirstTime", 5);
        MainMenu menu = Open<MainMenu>(m => m.playerStat.fillAmount = 0);
        Engine.Run(0);
        Assert.Equal(new[] { "4", "50", "2" }, new[] { menu.gold.text, menu.money.text, menu.teleomText.text });
        Assert.Equal(0.2, menu.playerStat.fillAmount, 4);
        Assert.True(menu.TutorialWindow.activeSelf && menu.squardSlection.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("isFirstTime"));
        // The fuel label follows P.Fuel on the next frame, and holding Escape opens the exit
        // dialog.
        P.Fuel = 9;
        Engine.Run(0);
        Assert.Equal("9", menu.fuelTExt.text);
        Engine.KeysHeld.Add(KeyCode.Escape);
        Engine.Run(0);
        Assert.True(menu.ExitDialog.activeSelf);
    }

    [Fact]
    public void MainMenuTutorialSteps3And7_StatBarKeptWithinOne()
    {
        // Level 30 fills the bar to exactly 1. Step 3 highlights the spin wheel but leaves the
        // saved step at 3.
        GameManager.Instance.CurrentLevel = 30;
        PlayerPrefs.SetInt("isFirstTime", 3);
        MainMenu menu = Open<MainMenu>(m => m.playerStat.fillAmount = 0);
        Engine.Run(0);
        Assert.Equal(1f, menu.playerStat.fillAmount);
        Assert.True(menu.spinWheelSelect.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("isFirstTime"));

        // Step 7 highlights missions and advances to 8.
        PlayerPrefs.SetInt("isFirstTime", 7);
        menu = Open<MainMenu>();
        Engine.Run(0);
        Assert.True(menu.missionselect.activeSelf);
        Assert.Equal(8, PlayerPrefs.GetInt("isFirstTime"));
    }

    [Fact]
    public void MainMenuButtons()
    {
        MainMenu menu = Open<MainMenu>();
        Engine.Run(0);
        menu.WheelSpin();
        Assert.True(menu.panalSpin.activeSelf);
        // The sound buttons set the global listener volume to 0 and back to 1.
        menu.DisableSound();
        Assert.Equal(0f, AudioListener.volume);
        menu.EnableSound();
        Assert.Equal(1f, AudioListener.volume);
        string said = Output(() => { menu.MoreFunBtn(); menu.RateUsBtn(); menu.PrivacyPolicyBtn(); menu.Exit(); });
        // Three of the four buttons print an OpenURL line, and Exit prints Application.Quit.
        Assert.Equal(3, said.Split("OpenURL https://").Length - 1);
        Assert.Contains("Application.Quit", said);
        // Each button is checked by the scene that is active one frame after the click. The
        // loading panel is on afterwards.
        var loads = new (Action click, string scene)[] { (menu.PlayBtn, "LevelSelect"), (menu.OnWeaponClick, "GunSelection"), (menu.OnSquadClick, "SquadSelection"), (menu.OnInventryClick, "Inventry"), (menu.OnShopClick, "Shop") };
        foreach (var load in loads)
        {
            load.click();
            Engine.Run(0);
            Assert.Equal(load.scene, Scene);
        }
        Assert.True(menu.loading.activeSelf);
    }

    [Fact]
    public void RewardedVideoPaysOncePerVideo_NoneShowsTheMessageFor2Seconds()
    {
        MainMenu menu = Open<MainMenu>();
        Engine.Run(0);
        // The first video pays 5 gold and 1000 money. A second click on the same menu pays nothing
        // and shows the message, which is still up at 1.5 s and gone at 2 s.
        menu.RewardedBtnClick();
        Assert.Equal(new[] { 5, 1000 }, new[] { P.Gold, P.Money });
        menu.RewardedBtnClick();
        Assert.Equal(5, P.Gold);
        Assert.True(menu.NoVideoText.gameObject.activeSelf);
        Assert.Equal("No Video Available!", menu.NoVideoText.text);
        Engine.Run(1.5f);
        Assert.True(menu.NoVideoText.gameObject.activeSelf);
        Engine.Run(0.5f);
        Assert.False(menu.NoVideoText.gameObject.activeSelf);

        // After going to the shop and opening a new menu, a video pays again, bringing the totals
        // to 10 gold and 2000 money.
        menu.OnShopClick();
        Engine.Run(0);
        menu = Open<MainMenu>();
        Engine.Run(0);
        menu.RewardedBtnClick();
        Assert.Equal(new[] { 10, 2000 }, new[] { P.Gold, P.Money });
    }
}
