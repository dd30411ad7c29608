/*
 * Checks when the rating popup appears, how each answer is stored, and that every Preferences
 * value goes to PlayerPrefs at once and is read back after a relaunch. In each rating check, one
 * call to Play stands for one play. Relaunch keeps the saved prefs but drops the session
 * singletons, so it shows what happens on the next launch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RatingAndDataTests : Host
{
    /// <summary>
    /// Opens a new rating dialog and runs one zero-length frame so its start-up logic has run, then
    /// reports whether the popup is showing.
    /// </summary>
    static bool Play()
    {
        RatingDialog rating = Open<RatingDialog>();
        Engine.Run(0);
        return rating.RateUsDilog.activeSelf;
    }

    [Fact]
    public void RatingShowsOnPlay4ByDefaultAndStartsTheCountAgain()
    {
        // On empty prefs the popup shows on the fourth play only. After five plays the saved count
        // is 1, not 5, so showing the popup starts the count again.
        Assert.Equal(new[] { false, false, false, true, false }, Enumerable.Range(0, 5).Select(i => Play()));
        Assert.Equal(1, PlayerPrefs.GetInt(RatingDialog.PREF_NO_OF_TIMES_PLAYED));
        RatingDialog rating = Open<RatingDialog>();
        rating.RateUsDilog.SetActive(true);
        // "maybe" leaves the popup open, while "no" closes it and stores the no response.
        rating.eventHandler("maybe");
        Assert.True(rating.RateUsDilog.activeSelf);
        rating.eventHandler("no");
        Assert.False(rating.RateUsDilog.activeSelf);
        Assert.Equal(RatingDialog.RATING_RESPONSE_NO, PlayerPrefs.GetInt(RatingDialog.PREF_RATING_RESPONSE));
    }

    [Fact]
    public void RatingAfterNoOnPlay4_AfterRateUsOnPlay10_CountRestartsEachLaunch()
    {
        // A saved count of 2 does not bring the popup closer: with a prior "no" it still appears
        // on the fourth play of this launch.
        PlayerPrefs.SetInt(RatingDialog.PREF_RATING_RESPONSE, RatingDialog.RATING_RESPONSE_NO);
        PlayerPrefs.SetInt(RatingDialog.PREF_NO_OF_TIMES_PLAYED, 2);
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => Play()));

        RatingDialog rating = Open<RatingDialog>();
        // Output captures the console, where the "yes" answer is expected to print an OpenURL line
        // for the store page.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details", Output(() => rating.eventHandler("yes")));
        Assert.Equal(RatingDialog.RATING_RESPONSE_RATEUS, PlayerPrefs.GetInt(RatingDialog.PREF_RATING_RESPONSE));
        Relaunch();
        // After a rate-us answer and a relaunch, nine plays pass without the popup and the tenth
        // shows it.
        Assert.Equal(9, Enumerable.Range(0, 9).Count(i => !Play()));
        Assert.True(Play());
    }

    [Fact]
    public void PreferencesSaveEveryChangeAndReadItBackOnTheNextLaunch_ResetGivesTheDefaults()
    {
        // Defaults on empty prefs: Level 1, RateUs 1, Gold 0, isRate 0.
        Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { P.Level, P.RateUs, P.Gold, P.isRate });
        P.Gold = 11;
        Assert.Equal(11, PlayerPrefs.GetInt("gold"));
        P.Money = 12;
        P.Fuel = 13;
        P.Phone = 14;
        P.Level = 15;
        P.SkullChap1 = 16;
        P.SkullChap2 = 17;
        P.RateUs = 0;
        P.isRate = 1;
        P.RemoveAds = 1;
        Relaunch();
        Assert.Equal(new[] { 11, 12, 13, 14, 15, 16, 17, 0, 1, 1 }, new[] { P.Gold, P.Money, P.Fuel, P.Phone, P.Level, P.SkullChap1, P.SkullChap2, P.RateUs, P.isRate, P.RemoveAds });
        // Setting isFirstTime to 2 first shows that Reset also puts that key back to 0, besides
        // restoring every default below.
        PlayerPrefs.SetInt("isFirstTime", 2);
        P.Reset();
        Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 1, 0, 0 }, new[] { P.Gold, P.Money, P.Fuel, P.Phone, P.Level, P.SkullChap1, P.SkullChap2, P.RateUs, P.isRate, P.RemoveAds });
        Assert.Equal(0, PlayerPrefs.GetInt("isFirstTime"));
    }
}
