/*
 * Lets the player browse companions on a rotating display and hire them with phone currency.
 * LeftFun and RightFun move a wrapping index, refresh the lock state and spec panel, then rotate
 * the cylinder. The arrow buttons stay hidden until the rotation's completion callback rescales
 * the figures and shows them again. Ownership of each companion is stored in the PlayerPrefs key
 * "Companion" plus its 1-based number, and SelectVehicle moves on to the next scene only for an
 * owned companion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SquadSelection : MonoBehaviour
{

    public GameObject[] buses;
    public GameObject[] specs;
    public int[] prices;
    public GameObject lockImage;
    public GameObject buyButton;
    public Text totalEarning;
    public Text price;
    /// <summary>
    /// The 1-based companion number, set to activeObjectIdx + 1 after every move; it is static, so
    /// it keeps its value across scene loads.
    /// </summary>
    public static int companionNo;
    /// <summary>
    /// A 0-based index into buses, InsideCompanion and the rotation cases.
    /// </summary>
    public int activeObjectIdx;
    public Vector3 cameraOffset;
    public GameObject leftButton;
    public GameObject RightButton;
    public GameObject cylender;
    public GameObject[] InsideCompanion;
    public Text gold;
    public Text money;
    public Text totalphone;
    public GameObject NoInterComPanal;
    public GameObject companions;
    public GameObject leftBtn, rightBtn;
    public GameObject tutorialWindow, hireBtn;

    /// <summary>
    /// Completion callback of the cylinder rotation: it resets every figure to scale 1.1, enlarges
    /// the selected one to 1.2, and re-enables the arrows that were hidden during the turn.
    /// </summary>
    void ScaleCompaniaon()
    {
        for (int i = 0; i < InsideCompanion.Length; i++)
        {
            iTween.ScaleTo(InsideCompanion[i], iTween.Hash("x", 1.1f, "y", 1.1f, "z", 1.1f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));

        }
        leftBtn.SetActive(true);
        rightBtn.SetActive(true);
        iTween.ScaleTo(InsideCompanion[activeObjectIdx], iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1.2f, "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }
    public void DisableSound()
    {
        AudioListener.volume = 0f;
    }
    public void EnableSound()
    {
        AudioListener.volume = 1f;
    }
    void OnEnable()
    {
        // Each enable starts on companion 1 and stores 1 under the plain "Companion" key, which is
        // separate from the per-companion ownership keys.
        companionNo = 1;
        PlayerPrefs.SetInt("Companion", 1);
        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();
        totalphone.text = Preferences.Instance.Phone.ToString();
        SetLock();
        // Tutorial step 6, set by the main menu, advances to 7 and highlights the hire button
        // once.
        if (PlayerPrefs.GetInt("isFirstTime") == 6)
        {
            PlayerPrefs.SetInt("isFirstTime", 7);
            tutorialWindow.SetActive(true);
            hireBtn.SetActive(true);
        }
    }

    private void SetLock()
    {
        // A stored 1 means owned. A 0, including a key never written, shows the price from
        // prices[companionNo - 1]. Any other value leaves the lock and price as they were.
        if (PlayerPrefs.GetInt("Companion" + companionNo) == 1)
        {
            lockImage.SetActive(false);
            buyButton.SetActive(false);
            price.text = "Owned";
        }
        else if (PlayerPrefs.GetInt("Companion" + companionNo) == 0)
        {
            price.text = prices[companionNo - 1].ToString();
            lockImage.SetActive(true);
            buyButton.SetActive(true);
        }
        totalEarning.text = Preferences.Instance.Gold.ToString();
    }

    private void SetSpecsAndGun()
    {
        // The loop runs over buses.Length, so specs needs at least as many entries as buses.
        for (int i = 0; i < buses.Length; i++)
        {
            specs[i].SetActive(false);
        }

        specs[companionNo - 1].SetActive(true);
    }
    public void BackButton()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void BuyButton()
    {
        // Both checks must pass: the player has enough phone for this companion's price and does
        // not own it yet. Otherwise the not-enough panel opens and hides itself after 2 seconds.
        if (Preferences.Instance.Phone >= prices[companionNo - 1] && PlayerPrefs.GetInt("Companion" + companionNo) == 0)
        {
            buyButton.SetActive(false);
            Preferences.Instance.Phone -= prices[companionNo - 1];
            PlayerPrefs.SetInt("Companion" + companionNo, 1);
            totalphone.text = Preferences.Instance.Phone.ToString();
            SetLock();
        }
        else
        {
            NoInterComPanal.SetActive(true);
            Invoke("disabletext", 2f);
            Debug.Log("yOU DON HAVE ENOUGH  PHONE");
        }
    }
    

    void disabletext()
    {
        NoInterComPanal.SetActive(false);
    }
    public void CloseBtn()
    {
        NoInterComPanal.SetActive(false);
    }

    public void SelectVehicle()
    {
        if (PlayerPrefs.GetInt("Companion" + companionNo) == 1)
        {
            // Moves to the next build index, so the scene order must place the follow-up screen
            // right after this one.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        else
        {
            Debug.Log("Please puy the Bus first");
        }


    }
    public void LeftFun()
    {
        activeObjectIdx--;
        // Wraps from the first companion to the last: index 0 goes to buses.Length - 1.
        if (activeObjectIdx == -1)
        {
            activeObjectIdx = buses.Length - 1;
        }

        companionNo = activeObjectIdx + 1;
        SetLock();
        SetSpecsAndGun();

        // Indices 0, 1 and 2 turn the cylinder to 0, 120 and 250 degrees on local Y over 1 second;
        // any higher index gets no turn, and the arrows stay as they were.
        if (activeObjectIdx == 0)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleCompaniaon", "oncompletetarget", this.gameObject));
        }
        else if (activeObjectIdx == 1)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 120f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleCompaniaon", "oncompletetarget", this.gameObject));
        }
        else if (activeObjectIdx == 2)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 250f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleCompaniaon", "oncompletetarget", this.gameObject));
        }

    }
    public void RightFun()
    {
        activeObjectIdx++;
        // Wraps past the last companion back to index 0; for example, with 3 buses, index 2 goes
        // to 0.
        if (activeObjectIdx == buses.Length)
        {
            activeObjectIdx = 0;
        }

        companionNo = activeObjectIdx + 1;
        SetLock();
        SetSpecsAndGun();
       
        // Uses the same angle table as LeftFun. The arrows are hidden first so a second press
        // cannot start a turn before ScaleCompaniaon restores them.
        if (activeObjectIdx == 0)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleCompaniaon", "oncompletetarget", this.gameObject));
        }
        else if (activeObjectIdx == 1)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 120f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleCompaniaon", "oncompletetarget", this.gameObject));
        }
        else if (activeObjectIdx == 2)
        {
            leftBtn.SetActive(false);
            rightBtn.SetActive(false);
            iTween.RotateTo(cylender, iTween.Hash("y", 250f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleCompaniaon", "oncompletetarget", this.gameObject));
        }
    }
}
