using UnityEngine;
using UnityEngine.UI;

public class DailyBouns : MonoBehaviour {
    public Button bounsBtn;
    private ulong lastBonusGet;
    public Text bonustimer;
    public GameObject bounspanal;
    public GameObject dot;

    /// <summary>
    /// Wait in milliseconds: 1e+5 is 100 s, so the timer counts down from "0h 01m 40s".
    /// </summary>
    public float msToWait = 1e+5f;
    void Start() {
        // The saved key holds a tick count. Before the first click it is missing and reads as 0,
        // so the chest is ready.
        lastBonusGet = ulong.Parse(PlayerPrefs.GetString("LastBonusClick", "0"));
        if (!IsChestReady())
        {
            bounsBtn.interactable = false;
            dot.SetActive(false);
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

            // Ticks are 100 ns each, so dividing by TicksPerMillisecond gives elapsed ms to
            // compare with msToWait.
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
        // PlayerPrefs has no 64-bit type, so the tick count is stored as a string.
        PlayerPrefs.SetString("LastBonusClick",lastBonusGet.ToString());

        bounsBtn.interactable = false;
        dot.SetActive(false);

        bounspanal.SetActive(true);
    }

    public void OnClaimbtnClick() {
        Preferences.Instance.Fuel += 20;
        bounspanal.SetActive(false);
    }

    /// <summary>
    /// Besides answering, this turns the dot on whenever the wait has passed.
    /// </summary>
    private bool IsChestReady() {
        ulong diff = ((ulong)System.DateTime.Now.Ticks - lastBonusGet);
        ulong m = diff / System.TimeSpan.TicksPerMillisecond;
        float msLeft = msToWait - m;

        if (msLeft < 0)
        {
            dot.SetActive(true);
            return true;
        }
        else
            return false;
    }
}
