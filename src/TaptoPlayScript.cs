/*
 * Handles the tap-to-play title screen. On a first launch it shows the privacy panel and seeds the
 * starting currencies; on tap it starts the ad SDK and sends first-time players straight to the
 * gameplay scene and everyone else to the main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TaptoPlayScript : MonoBehaviour
{
    public GameObject loading;
    public GameObject privacyPanl;
   
    void OnEnable()
    {
        // isFirstTime 0 marks a fresh install; 3 fuel covers exactly one level, since LevelSelect
        // charges 3 per level.
        if (PlayerPrefs.GetInt("isFirstTime") == 0)
        {
            privacyPanl.SetActive(true);
            Preferences.Instance.Fuel = 3;
            Preferences.Instance.Gold = 20;
            Preferences.Instance.Money = 5000;
        }
    }

    public void PrivacyPolicyBtn()
    {
        Application.OpenURL("https://privacy.example/privacy-policy");
    }
    public void LoadMenuScene()
    {
        ConsoliAds.Instance.initialize(true);
        if(PlayerPrefs.GetInt("isFirstTime")== 0)
        {
            // Moving to step 1 makes this branch run only once; the skull reward flags are cleared
            // so both chapters' milestones can be earned.
            PlayerPrefs.SetInt("isFirstTime", 1);
            loading.SetActive(true);
            ResetPref();
            SceneManager.LoadScene("new ligh01");
        }else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    void ResetPref()
    {
        PlayerPrefs.SetInt("FirstRewardSkull_1",0);
        PlayerPrefs.SetInt("SecondRewardSkull_1",0);
        PlayerPrefs.SetInt("ThirdRewardSkull_1",0);
        PlayerPrefs.SetInt("FirstRewardSkull_2",0);
        PlayerPrefs.SetInt("SecondRewardSkull_2",0);
        PlayerPrefs.SetInt("ThirdRewardSkull_2", 0);
    }
}
