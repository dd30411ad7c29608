/*
 * Runs a spin whose prizes follow a fixed cycle stored in the PlayerPrefs key "spin". Each spin
 * shows the object for the next prize and uses iTween to slide the layout to a matching x offset.
 * When the tween ends, OpenPanal waits 1.5 s and then shows the bonus panel. The claim methods add
 * the prize to Preferences and update its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailySpin : MonoBehaviour {
    public GameObject layout;
    public Text gold;
    public Text fuel;
    public GameObject gold1;
    public GameObject fuel1;
    public GameObject gold2;
    public GameObject GetPanalInBonus;
    float x;
    public GameObject weaponBtn;
    public GameObject spinbtn;
    public void Claim2Gold() {

        // If the "isFirstTime" step is 3, the first claim moves it to 4 and shows the weapon
        // button. Later claims skip this step.
        if (PlayerPrefs.GetInt("isFirstTime") == 3)
        {
            PlayerPrefs.SetInt("isFirstTime", 4);
            weaponBtn.SetActive(true);
        }

        Preferences.Instance.Gold += 2;
        gold.text = Preferences.Instance.Gold.ToString();

    }
    public void Claim1Gold() {
        if (PlayerPrefs.GetInt("isFirstTime") == 3)
        {
            PlayerPrefs.SetInt("isFirstTime", 4);
            weaponBtn.SetActive(true);
        }

        Preferences.Instance.Gold += 1;
        gold.text = Preferences.Instance.Gold.ToString();
    }
    public void Clam1Fuel() {

        if(PlayerPrefs.GetInt("isFirstTime") == 3)
        {
            PlayerPrefs.SetInt("isFirstTime", 4);
            weaponBtn.SetActive(true);
        }


        Preferences.Instance.Fuel += 1;
        fuel.text = Preferences.Instance.Fuel.ToString();
    }

    private void OnEnable() {
        // The tween moves to an absolute local x, so resetting the layout here makes each spin
        // start from the same place.
        layout.transform.localPosition = new Vector3(-336.75f, 17, 0);
    }

    public void SpinWheel() {
        spinbtn.GetComponent<Button>().interactable = false;
        // The counter cycles 0, 1, 2. A fourth spin reads 3, resets to 0 and gives Gold1 again.
        if (PlayerPrefs.GetInt("spin") >= 3)
        {
            PlayerPrefs.SetInt("spin", 0);
        }
        if (PlayerPrefs.GetInt("spin") == 0)
        {
            Debug.Log("Gold1");
            x = -6574;
            fuel1.SetActive(false);
            gold2.SetActive(false);
            gold1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("spin") == 1)
        {
            Debug.Log("Fuel1");
            x = -9862;
            fuel1.SetActive(true);
            gold2.SetActive(false);
            gold1.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("spin") == 2)
        {
            Debug.Log("Gold2");
            x = -10634;
            gold2.SetActive(true);
            fuel1.SetActive(false);
            gold1.SetActive(false);
        }

        // The next prize index is saved before the tween starts.
        PlayerPrefs.SetInt("spin", PlayerPrefs.GetInt("spin") + 1);
        // iTween calls OpenPanal by its name on this gameObject, so renaming that method breaks
        // the callback.
        iTween.MoveTo(layout, iTween.Hash("x", x, "islocal", true, "time", 5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "OpenPanal", "oncompletetarget", this.gameObject));

    }


    void OpenPanal() {
        Invoke("waitForpanal", 1.5f);
    }

    void waitForpanal() {

        GetPanalInBonus.SetActive(true);
    }
}
