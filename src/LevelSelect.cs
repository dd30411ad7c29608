/*
 * Drives the level-selection screen. On Start it picks which chapter page to show from the current
 * level, fills each chapter's skull progress bar, grants at most one pending skull milestone
 * reward, locks and decorates the level buttons, and continues the first-run tutorial. Picking a
 * level spends fuel and starts an async load of the gameplay scene, and Update mirrors that load's
 * progress into FillBar. The currency texts read the shared Preferences singleton, so Start writes
 * them again after any reward has changed the values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ControlFreak2;

public class LevelSelect : MonoBehaviour
{
    public GameObject Load_Screen;
    /// <summary>
    /// When true, LevelStatus disables every button at or past the unlocked level count; when
    /// false, all buttons stay clickable.
    /// </summary>
    public bool Locked;
    /// <summary>
    /// Set only by LevelStart; while it is null, Update leaves FillBar alone.
    /// </summary>
    AsyncOperation async;
    [Header("Level Buttons")]
    public List<Button> LevelButtons = new List<Button>();
    public Slider FillBar;
    public GameObject[] objectiveWindow;
    public GameObject fillLevelchapter1;
    public GameObject fillLevelchapter2;
    public Text gold;
    public Text money;
    public Text fuel;


    /// <summary>
    /// Reward pop-ups for the chapter 1 milestones at 10, 20 and 30 skulls; the _2 set below serves
    /// chapter 2.
    /// </summary>
    public GameObject moneyStack;
    public GameObject goldStack;
    public GameObject goldStack2;
    public GameObject moneyStackGood;
    public GameObject goldStackGood;
    public GameObject goldStackGood2;

    public GameObject moneyStack_2;
    public GameObject goldStack_2;
    public GameObject goldStack2_2;
    public GameObject moneyStackGood_2;
    public GameObject goldStackGood_2;
    public GameObject goldStackGood2_2;

    public GameObject noFuelPanal;
    public GameObject objWindow;
    public Text skullText1,skullText2;
    public GameObject tutorialWindow, level2btn, objectiveExitbtn;

    public GameObject chap1, chap2, leftbtn, rightbtn;

    void OnEnable()
    {
        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();
        fuel.text = Preferences.Instance.Fuel.ToString();
    }
   
    void Start()
    {
        Time.timeScale = 1;


        // Levels 1 to 10 belong to chapter 1, so level 10 still opens the chapter 1 page with the
        // right arrow, while level 11 opens chapter 2 with the left arrow.
        if (GameManager.Instance.CurrentLevel <= 10)
        {
            chap1.SetActive(true);
            rightbtn.SetActive(true);
        }
        else
        {
            leftbtn.SetActive(true);
            chap2.SetActive(true);
        }

        /////// For LEvelSelection Fill Bar
        for (int i = 0; i < Preferences.Instance.SkullChap1; i++)
        {
            // Each skull adds about a thirtieth, so 30 skulls fill the bar to about 1 and 15
            // skulls reach about 0.5; the fill starts from whatever value the Image already holds
            // in the scene.
            fillLevelchapter1.GetComponent<Image>().fillAmount += 0.033333f;
        }
        skullText1.text = Preferences.Instance.SkullChap1.ToString();
        for (int i = 0; i < Preferences.Instance.SkullChap2; i++)
        {
            fillLevelchapter2.GetComponent<Image>().fillAmount += 0.033333f;
        }
        skullText2.text = Preferences.Instance.SkullChap2.ToString();

        if (GameManager.Instance.CurrentLevel <= 10)
        {
            // The else-if chain grants at most one milestone per Start. With 25 skulls and nothing
            // claimed, this visit pays 500 money and the 20-skull gold waits for the next visit.
            // Each PlayerPrefs flag makes its reward one-time.
            if (Preferences.Instance.SkullChap1 >= 10 && PlayerPrefs.GetInt("FirstRewardSkull_1") == 0)
            {
                PlayerPrefs.SetInt("FirstRewardSkull_1", 1);
                moneyStack.SetActive(true);
                moneyStackGood.SetActive(true);
                Preferences.Instance.Money += 500;
            }
            else if (Preferences.Instance.SkullChap1 >= 20 && PlayerPrefs.GetInt("SecondRewardSkull_1") == 0)
            {
                PlayerPrefs.SetInt("SecondRewardSkull_1", 1);
                goldStack.SetActive(true);
                goldStackGood.SetActive(true);
                Preferences.Instance.Gold += 1;
            }
            else if (Preferences.Instance.SkullChap1 >= 30 && PlayerPrefs.GetInt("ThirdRewardSkull_1") == 0)
            {
                PlayerPrefs.SetInt("ThirdRewardSkull_1", 1);
                goldStack2.SetActive(true);
                goldStackGood2.SetActive(true);
                Preferences.Instance.Gold += 1;
            }
        }
        else
        {
            // Same milestone rules, counted on chapter 2 skulls and checked against the chapter 2
            // flags.
            if (Preferences.Instance.SkullChap2 >= 10 && PlayerPrefs.GetInt("FirstRewardSkull_2") == 0)
            {
                PlayerPrefs.SetInt("FirstRewardSkull_2", 1);
                moneyStack_2.SetActive(true);
                moneyStackGood_2.SetActive(true);
                Preferences.Instance.Money += 500;
            }
            else if (Preferences.Instance.SkullChap2 >= 20 && PlayerPrefs.GetInt("SecondRewardSkull_2") == 0)
            {
                PlayerPrefs.SetInt("SecondRewardSkull_2", 1);
                goldStack_2.SetActive(true);
                goldStackGood_2.SetActive(true);
                Preferences.Instance.Gold += 1;
            }
            else
            if (Preferences.Instance.SkullChap2 >= 30 && PlayerPrefs.GetInt("ThirdRewardSkull_2") == 0)
            {
                PlayerPrefs.SetInt("ThirdRewardSkull_2", 1);
                goldStack2_2.SetActive(true);
                goldStackGood2_2.SetActive(true);
                Preferences.Instance.Gold += 1;
            }
        }
        

        FillBar.value = 0;
        LevelStatus();
        CheckStar();
        // The counters are rewritten because a reward above may have changed Money or Gold after
        // OnEnable displayed them.
        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();
        fuel.text = Preferences.Instance.Fuel.ToString();
        // Tutorial step 8 is set when the main menu shows mission select; moving to 9 makes this
        // panel appear only once and points the player at the level 2 button.
        if(PlayerPrefs.GetInt("isFirstTime") == 8)
        {
            PlayerPrefs.SetInt("isFirstTime", 9);
            tutorialWindow.SetActive(true);
            level2btn.SetActive(true);
            objectiveExitbtn.SetActive(false);
        }
    }

    public void DisableSound()
    {
        AudioListener.volume = 0f;
    }
    public void EnableSound()
    {
        AudioListener.volume = 1f;
    }


    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CF2Input.GetKey(KeyCode.Escape))
            {
                // The Android back key returns to build index 1, and the load is requested on
                // every frame the key is held.
                Application.LoadLevel(1);
            }
        }
      

        if (async != null)
        {
            FillBar.value = async.progress;
            // Unity reports 0.9 once loading is done and the scene is waiting to activate, so the
            // bar is snapped to full instead of stopping short.
            if (async.progress >= 0.9f)
            {
                FillBar.value = 1;
            }
        }
    }

    public void OnlevelClick(int x)
    {
        objWindow.SetActive(true);
        // x indexes objectiveWindow directly, so buttons pass a 0-based index.
        objectiveWindow[x].SetActive(true);
    }

    void LevelStatus()
    {
        for (int i = 0; i < LevelButtons.Count; ++i)
        {
            // Preferences.Level counts unlocked levels: with Level 3, buttons 0 to 2 stay active
            // and buttons 3 onward are disabled.
            if (i >= Preferences.Instance.Level && Locked == true)
            {
                LevelButtons[i].interactable = false;
            }
        }

    }

    void CheckStar()
    {
        // Walks levels 1 through the unlocked count. A stored star value of 2 lights two skull
        // images, 3 lights three, and any other value changes nothing.
        for (int i = 1; i <= Preferences.Instance.Level; ++i)
        {

            Debug.Log("Preferences.Instance.Level:" + Preferences.Instance.Level + " Star:" + PlayerPrefs.GetInt("LevelStar" + Preferences.Instance.Level).ToString() + "  i_value is:" + i);

            if (PlayerPrefs.GetInt("LevelStar" + i) == 2)
            {
                Debug.Log("2star");
                LevelButtons[i - 1].GetComponent<LevelSkulls>().skull1.GetComponent<Image>().enabled = true;
                LevelButtons[i - 1].GetComponent<LevelSkulls>().skull2.GetComponent<Image>().enabled = true;
            }

            else if (PlayerPrefs.GetInt("LevelStar" + i) == 3)
            {
                Debug.Log("3star");
                LevelButtons[i - 1].GetComponent<LevelSkulls>().skull1.GetComponent<Image>().enabled = true;
                LevelButtons[i - 1].GetComponent<LevelSkulls>().skull2.GetComponent<Image>().enabled = true;
                LevelButtons[i - 1].GetComponent<LevelSkulls>().skull3.GetComponent<Image>().enabled = true;
            }

        }

    }

    /// <summary>
    /// Each attempt costs 3 fuel; with less, only the no-fuel panel opens and no state changes.
    /// </summary>
    public void PlayLevel(int level)
    {
        if (Preferences.Instance.Fuel >= 3)
        {
            GameManager.Instance.CurrentLevel = level;
            GameManager.Instance.SessionStatus = 1;
            Load_Screen.SetActive(true);
            Preferences.Instance.Fuel -= 3;
            fuel.text = Preferences.Instance.Fuel.ToString();
            if (Preferences.Instance.RemoveAds == 0) {

            }
            StartCoroutine(LevelStart());
        }
        else
        {
            noFuelPanal.SetActive(true);
        }
    }
    IEnumerator LevelStart()
    {
        // Keeping the operation in async lets Update poll its progress while the coroutine waits.
        async = Application.LoadLevelAsync("new ligh01");
        yield return async;
    }
    public void BackBtn()
    {
        // Goes back exactly one build index, so the build order must keep the preceding screen
        // directly before this scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);

    }

    public void GameQuit()
    {
        Application.Quit();
    }
}
