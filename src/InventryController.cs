/*
 * Builds the inventory screen from saved data. Start shows gold and money from Preferences and
 * lights the dot for the selected gun from PlayerPrefs "Gun". It then unlocks gun and companion
 * buttons whose PlayerPrefs flag equals 1. onBtnClickGun saves a new selection and moves the dot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InventryController : MonoBehaviour
{
    public Text gold;
    public Text money;
    public GameObject[] gunsImages;
    public GameObject[] companionImages;
    public GameObject[] dot;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("VehicalSelection" + BusSelection.vehcileNumber);
        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();

        for (int i = 0; i < dot.Length; i++)
        {
            dot[i].SetActive(false);
        }
        // "Gun" holds a zero-based index into dot. When it is unset, GetInt returns 0 and the
        // first dot lights.
        dot[PlayerPrefs.GetInt("Gun")].SetActive(true);

        // Keys "Vehicle1" to "Vehicle6" map to gunsImages[0] to [5], so the array needs at least
        // six entries. Flag 1 enables the button and hides its first child, and any other value
        // does the reverse.
        for (int i = 1; i <= 6; i++)
        {
            Debug.Log("Vehical No " + i + ":and Value" + PlayerPrefs.GetInt("Vehicle" + i));
            if (PlayerPrefs.GetInt("Vehicle" + i) == 1)
            {
                Debug.Log("enable");
                gunsImages[i - 1].GetComponent<Button>().interactable = true;
                gunsImages[i - 1].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                gunsImages[i - 1].GetComponent<Button>().interactable = false;
                gunsImages[i - 1].transform.GetChild(0).gameObject.SetActive(true);
                Debug.Log("Disable");
            }
        }
        // The first gun is always unlocked, whatever "Vehicle1" holds.
        gunsImages[0].GetComponent<Button>().interactable = true;
        gunsImages[0].transform.GetChild(0).gameObject.SetActive(false);

        Companion();
    }

    void Companion()
    {
        // Uses the same scheme with "Companion1" to "Companion3" and companionImages[0] to [2].
        for (int i = 1; i <= 3; i++)
        {
            Debug.Log("Companion No " + i + ":and Value" + PlayerPrefs.GetInt("Companion" + i));
            if (PlayerPrefs.GetInt("Companion" + i) == 1)
            {
                Debug.Log("enable");
                companionImages[i - 1].GetComponent<Button>().interactable = true;
                companionImages[i - 1].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                companionImages[i - 1].GetComponent<Button>().interactable = false;
                companionImages[i - 1].transform.GetChild(0).gameObject.SetActive(true);
                Debug.Log("Disable");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("VehicalSelection" + BusSelection.vehcileNumber);
    }
    public void onBtnClickGun(int x)
    {
        // x is one-based. For x = 3 this stores 2 and lights dot[2], the same index Start reads
        // back.
        PlayerPrefs.SetInt("Gun", x - 1);

        for (int i = 0; i < dot.Length; i++)
        {

            dot[i].SetActive(false);
        }
        dot[x - 1].SetActive(true);
    }
    public void OnBAckBtnClick()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
