using UnityEngine;
using UnityEngine.UI;

public class DailySpinMain : MonoBehaviour {
    public Button bounsBtn;
    private ulong lastBonusGet;
    public Text bonustimer;
    public GameObject readyDot;
    public float secondsLeft;
    /// <summary>
    /// Wait in milliseconds: 2.4e+6 is 40 minutes, so the timer counts down from "0h 40m 00s".
    /// </summary>
    public float msToWait = 2.4e+6f;

    void Start() {
        // This uses its own key, so it runs apart from DailyBouns. Before the first spin the key is
        // missing and reads as 0, so the spin is ready.
        lastBonusGet = ulong.Parse(PlayerPrefs.GetString("LastSpinClick", "0"));
        if (!IsChestReady())
        {
            readyDot.SetActive(false);
            bounsBtn.interactable = false;
        }
    }

    // Update is called once per frame
    void Update() {
        if (!bounsBtn.IsInteractable())
        {
            if (IsChestReady())
            {
                bounsBtn.interactable = true;
                return;
            }

            ulong diff = ((ulong)System.DateTime.Now.Ticks - lastBonusGet);
            ulong m = diff / System.TimeSpan.TicksPerMillisecond;
            float msLeft = msToWait - m;

            string result = ((int)(msLeft / (1000 * 60 * 60))).ToString() + "h ";
            msLeft -= (int)(msLeft / (1000 * 60 * 60)) * (1000 * 60 * 60);
            result += ((int)(msLeft / (1000 * 60))).ToString("00") + "m ";
            result += ((int)(msLeft / 1000.0f) % 60).ToString("00") + "s ";

            bonustimer.text = result;
        }
    }


    public void BounusClick() {
        lastBonusGet = (ulong)System.DateTime.Now.Ticks;
        PlayerPrefs.SetString("LastSpinClick",lastBonusGet.ToString());

        bounsBtn.interactable = false;
        readyDot.SetActive(false);
    }

    private bool IsChestReady() {
        ulong diff = ((ulong)System.DateTime.Now.Ticks - lastBonusGet);
        ulong m = diff / System.TimeSpan.TicksPerMillisecond;
        // This keeps the remainder in seconds in a public field. Ready once it drops below zero.
        secondsLeft = (msToWait - m) / 1000.0f;

        if(secondsLeft < 0)
        {
            readyDot.SetActive(true);
            return true;
        }
        else
            return false;
    }
}
