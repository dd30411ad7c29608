/*
 * Checks the daily bonus, the daily spin timer and the spin wheel through their screens. Each test
 * seeds PlayerPrefs, opens a screen with Open, plays frames with Engine.Run, then asserts on
 * buttons, dots, labels, saved keys and the totals in P. The timer tests save a click time a known
 * number of seconds back, so the time left to wait can be asserted. The wheel tests start from a
 * saved spin counter, which decides the prize shown and where the wheel stops.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BonusAndSpinTests : Host
{
    /// <summary>
    /// Gives the ticks of DateTime.Now minus the seconds, as a decimal string; 10.5 s is
    /// 105,000,000 ticks back.
    /// </summary>
    static string SecondsAgo(double seconds)
    {
        return (DateTime.Now.Ticks - (long)(seconds * TimeSpan.TicksPerSecond)).ToString();
    }

    [Fact]
    public void DailyBonusWaitsAndComesBack_ClickOpensThePanelAndClaimAdds20Fuel()
    {
        PlayerPrefs.SetString("LastBonusClick", SecondsAgo(10.5));
        DailyBouns bonus = Open<DailyBouns>(b => b.dot.SetActive(true));
        Engine.Run(0);
        Assert.False(bonus.bounsBtn.interactable);
        Assert.False(bonus.dot.activeSelf);
        // With the click 10.5 s back, 1m 29s left means a 100 s wait; the extra half second keeps
        // the shown seconds away from a boundary while the test runs.
        Assert.Equal("0h 01m 29s ", bonus.bonustimer.text);
        bonus.msToWait = 0;
        Engine.Run(0);
        Assert.True(bonus.bounsBtn.interactable);
        Assert.True(bonus.dot.activeSelf);

        bonus.BounusClick();
        // The click saves the current time in ticks, and the assert allows up to one second of
        // slack.
        Assert.InRange(DateTime.Now.Ticks - long.Parse(PlayerPrefs.GetString("LastBonusClick")), 0, TimeSpan.TicksPerSecond);
        Assert.False(bonus.bounsBtn.interactable || bonus.dot.activeSelf);
        Assert.True(bonus.bounspanal.activeSelf);
        bonus.OnClaimbtnClick();
        Assert.Equal(20, P.Fuel);
        Assert.False(bonus.bounspanal.activeSelf);
    }

    [Fact]
    public void DailyBonusIsReadyOnAFirstLaunch()
    {
        DailyBouns bonus = Open<DailyBouns>();
        // A thrown FormatException would reach the console through Send's logging, so this shows
        // that the absent key does not throw.
        Assert.DoesNotContain("FormatException", Output(() => Engine.Run(0.1f)));
        Assert.True(bonus.bounsBtn.interactable);
        Assert.True(bonus.dot.activeSelf);
    }

    [Fact]
    public void DailySpinTimerIsReadyOnAFirstLaunchThenWaits40MinutesOnItsOwnKey()
    {
        DailySpinMain timer = Open<DailySpinMain>();
        Assert.DoesNotContain("FormatException", Output(() => Engine.Run(0)));
        Assert.True(timer.bounsBtn.interactable && timer.readyDot.activeSelf);

        PlayerPrefs.SetString("LastSpinClick", SecondsAgo(30.5));
        timer = Open<DailySpinMain>(t => t.readyDot.SetActive(true));
        Engine.Run(0);
        Assert.False(timer.bounsBtn.interactable || timer.readyDot.activeSelf);
        // 30.5 s into a 40 minute wait leaves 2400 − 30.5 = 2369.5 s, shown as 39m 29s.
        Assert.Equal("0h 39m 29s ", timer.bonustimer.text);
        Assert.InRange(timer.secondsLeft, 2369f, 2370f);
        timer.msToWait = 0;
        Engine.Run(0);
        Assert.True(timer.bounsBtn.interactable && timer.readyDot.activeSelf);
        timer.BounusClick();
        Assert.False(timer.bounsBtn.interactable || timer.readyDot.activeSelf);
        Assert.NotEqual("", PlayerPrefs.GetString("LastSpinClick"));
        // The spin timer writes only LastSpinClick; the bonus key keeps GetString's empty default.
        Assert.Equal("", PlayerPrefs.GetString("LastBonusClick"));
    }

    static DailySpin Wheel()
    {
        return Open<DailySpin>(s =>
        {
            s.layout.SetActive(true);
            s.layout.transform.localPosition = new Vector3(5, 5, 5);
            s.spinbtn.AddComponent<Button>();
        });
    }

    [Fact]
    public void SpinMovesTheWheelToTheSavedPrizeAndOpensThePanelAfterItStops()
    {
        PlayerPrefs.SetInt("spin", 1);
        DailySpin spin = Wheel();
        Assert.Equal(-336.75f, spin.layout.transform.localPosition.x);
        spin.SpinWheel();
        Assert.False(spin.spinbtn.GetComponent<Button>().interactable);
        Assert.True(spin.fuel1.activeSelf && !spin.gold1.activeSelf && !spin.gold2.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("spin"));
        Engine.Run(5);
        Assert.Equal(-9862f, spin.layout.transform.localPosition.x);
        Assert.Equal(17f, spin.layout.transform.localPosition.y);
        // The panel is still shut 6.4 s after the spin and is open by 6.5 s.
        Engine.Run(1.4f);
        Assert.False(spin.GetPanalInBonus.activeSelf);
        Engine.Run(0.1f);
        Assert.True(spin.GetPanalInBonus.activeSelf);
        spin.Clam1Fuel();
        Assert.Equal(1, P.Fuel);
        Assert.Equal("1", spin.fuel.text);
    }

    [Fact]
    public void SpinCounterStartsAgainAfterGold2_ClaimsAndTheTutorialStep()
    {
        PlayerPrefs.SetInt("spin", 3);
        PlayerPrefs.SetInt("isFirstTime", 3);
        DailySpin spin = Wheel();
        spin.SpinWheel();
        Engine.Run(5);
        Assert.Equal(-6574f, spin.layout.transform.localPosition.x);
        Assert.True(spin.gold1.activeSelf);
        // A counter of 3 goes back to 1 after this spin.
        Assert.Equal(1, PlayerPrefs.GetInt("spin"));
        spin.Claim2Gold();
        Assert.Equal(4, PlayerPrefs.GetInt("isFirstTime"));
        Assert.True(spin.weaponBtn.activeSelf);
        spin.Claim1Gold();
        Assert.Equal(3, P.Gold);
        Assert.Equal("3", spin.gold.text);
    }
}
