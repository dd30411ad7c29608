/*
 * Decides on each Start whether to show the rate-us dialog, counting screen visits in PlayerPrefs
 * and remembering the player's last answer. The count is reset whenever GameManager's IsGameStart
 * flag is still false and is then incremented. eventHandler stores the answer, and that answer
 * sets the next threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatingDialog : MonoBehaviour
{

    public const string PREF_RATING_RESPONSE = "RATING_RESPONSE";
    public const string PREF_NO_OF_TIMES_PLAYED = "NO_OF_TIMES_PLAYED";

    /// <summary>
    /// These are the stored answers; when none is stored, reads default to LATER, so a new player
    /// is treated as having chosen later.
    /// </summary>
    public const int RATING_RESPONSE_RATEUS = 1;
    public const int RATING_RESPONSE_LATER = 2;
    public const int RATING_RESPONSE_NO = 3;

    public GameObject RateUsDilog;

    void Start()
    {
        HideDialog();
        if (!GameManager.Instance.IsGameStart)
        {
            GameManager.Instance.IsGameStart = true;
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
        // The first Start after the reset gives 1; the dialog fires when the count reaches its
        // threshold, and the count then returns to 0.
        int playCount = PlayerPrefs.GetInt(PREF_NO_OF_TIMES_PLAYED, 0) + 1;
        PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, playCount);
        // A player who chose rate-us is asked again on the 10th visit; a player who chose later or
        // no, or gave no answer, is asked on the 4th.
        if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_RATEUS && playCount == 10)
        {
            showDialog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
        else if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_LATER && playCount == 4)
        {
            showDialog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
        else if (PlayerPrefs.GetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER) == RATING_RESPONSE_NO && playCount == 4)
        {
            showDialog();
            PlayerPrefs.SetInt(PREF_NO_OF_TIMES_PLAYED, 0);
        }
    }

    void showDialog()
    {
        RateUsDilog.SetActive(true);
    }

    void HideDialog()
    {
        RateUsDilog.SetActive(false);
    }

    public void eventHandler(string btnTag)
    {
        switch (btnTag)
        {
            case "no":
                PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_NO);
                HideDialog();
                break;
            case "yes":
                PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_RATEUS);
                Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
                HideDialog();
                break;
            case "later":
                PlayerPrefs.SetInt(PREF_RATING_RESPONSE, RATING_RESPONSE_LATER);
                HideDialog();
                break;
        }
    }

    public void SendMail()
    {
    }

    string MyEscapeURL(string url)
    {
        // EscapeURL encodes spaces as plus signs; swapping them for %20 leaves spaces in
        // percent-encoded form.
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
