/*
 * Runs the main menu. It shows currency counts from Preferences, offers a rewarded video through
 * the ad SDK, advances the first-run tutorial and routes buttons to other scenes. The reward
 * handler is attached in OnEnable and detached in OnDestroy, and it writes the new totals both to
 * the data and to the labels. Fuel is refreshed every frame in Update, while gold, money and phone
 * are set on enable, on Start and after a reward.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class MainMenu : MonoBehaviour
{
    [Header("UI Panels")]
    public GameObject RateUs;

    public GameObject ExitDialog;
    bool ifScene = false;
    public GameObject loading;
    public Text gold, money;
    public Image playerStat;
    public Text fuelTExt;
    public Text teleomText;
    public GameObject panalSpin;
    public GameObject TutorialWindow, spinWheelSelect, missionselect,squardSlection;
    public GameObject backBtnSpin;
    public Text NoVideoText;

    string sceneName = "BusSelection";

    void OnEnable()
    {
        // Requests a rewarded ad for slot 0 ahead of time, so RewardedBtnClick can find one ready.
        ConsoliAds.Instance.LoadRewarded(0);
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();
        teleomText.text = Preferences.Instance.Phone.ToString();
    }

    public void RewardedBtnClick()
    {
        if(ConsoliAds.Instance.IsRewardedVideoAvailable(0))
        {
            ConsoliAds.Instance.ShowRewardedVideo(0);
        }else
        {
            NoVideoText.gameObject.SetActive(true);
            NoVideoText.text = "No Video Available!";
            // Invoke calls the method by name, so renaming DisableText would silently stop the
            // message from hiding after 2 seconds.
            Invoke("DisableText", 2);
        }
    }

    void DisableText()
    {
        NoVideoText.gameObject.SetActive(false);
    }

    public void onRewardedVideoCompleted()
    {
        // Each completed video grants 5 gold and 1000 money.
        Preferences.Instance.Gold += 5;
        Preferences.Instance.Money += 1000;
        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();
    }

    

    private void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }

    void Start()
    {
        Application.targetFrameRate = 60;
        Time.timeScale = 1;
        AudioListener.pause = false;
        // Step 3 opens the spin-wheel tutorial without advancing the step, so the tutorial
        // reappears on each visit while the value stays 3.
        if (PlayerPrefs.GetInt("isFirstTime") == 3)
        {
            TutorialWindow.SetActive(true);
            spinWheelSelect.SetActive(true);
            backBtnSpin.SetActive(false);
        }

       
        // Steps 5 and 7 advance to 6 and 8, which SquadSelection and LevelSelect then check, so
        // the tutorial hands off from screen to screen.
        if (PlayerPrefs.GetInt("isFirstTime") == 5)
        {
            PlayerPrefs.SetInt("isFirstTime", 6);
            TutorialWindow.SetActive(true);
            squardSlection.SetActive(true);
        }
        if(PlayerPrefs.GetInt("isFirstTime") == 7)
        {
            PlayerPrefs.SetInt("isFirstTime", 8);
            TutorialWindow.SetActive(true);
            missionselect.SetActive(true);
        }
        ConsoliAds.Instance.ShowBanner(0);


        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();
        teleomText.text = Preferences.Instance.Phone.ToString();
        // Each reached level adds 0.05, so level 10 shows a half bar and level 20 a full bar.
        for (int i = 0; i < GameManager.Instance.CurrentLevel; i++)
        {
            playerStat.fillAmount += 0.05f;
        }
    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CF2Input.GetKey(KeyCode.Escape))
            {
                this.ExitDialog.SetActive(true);
            }
        }

        // Rewritten every frame, so fuel changes made by other panels appear without a separate
        // refresh call.
        fuelTExt.text = Preferences.Instance.Fuel.ToString();
    }
    public void WheelSpin()
    {
        panalSpin.SetActive(true);
    }
    public void ExitBtn()
    {
        this.ExitDialog.SetActive(true);
    }

    public void PlayBtn()
    {
        // Opens build index 2, so the scene order in the build decides which screen Play leads to.
        SceneManager.LoadScene(2);
    }

    public void Exit()
    {
        Application.Quit();
    }

    
    public void DisableSound()
    {
        AudioListener.volume = 0f;
    }
    public void EnableSound()
    {
        AudioListener.volume = 1f;
    }

    public void MoreFunBtn()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
    }
    public void RateUsBtn()
    {
       Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    public void PrivacyPolicyBtn()
    {
        Application.OpenURL("https://privacy.example/privacy-policy");
    }



    public void RemoveAdsUp()
    {
    }
    public void RestorePurchases()
    {
    }

    public void OnShowLeaderBoard()
    {
    }
    public void OnWeaponClick()
    {
        loading.SetActive(true);
        // The loading panel is shown before the load, so the player sees it during the scene
        // switch.
        SceneManager.LoadScene("GunSelection");
    }

    public void OnSquadClick()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("SquadSelection");
    }

    public void OnInventryClick()
    {
        SceneManager.LoadScene("Inventry");
    }
    public void OnShopClick()
    {
        SceneManager.LoadScene("Shop");
    }
}
