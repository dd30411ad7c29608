/*
 * Shop scene logic that spends the Gold balance kept in Preferences on Money or Fuel packs at
 * fixed rates. Start fills the three labels from Preferences. Each purchase updates Preferences,
 * which saves on every assignment, and then refreshes the matching label. A panel is shown when
 * the requested pack is unknown or cannot be afforded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class ShopManager : MonoBehaviour
{
    public Text gold;
    public Text money;
    public Text fuel;
    /// <summary>
    /// Activated by BuyMoney when the requested pack can't be bought.
    /// </summary>
    public GameObject noGoldPnalForMoney;
    public GameObject NoGoldPanalForFuel;
    
    void Start()
    {
        gold.text = Preferences.Instance.Gold.ToString();
        money.text = Preferences.Instance.Money.ToString();
        fuel.text = Preferences.Instance.Fuel.ToString();

        
    }

    public void OnBAckBtnClick()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void BuyMoney(int val)
    {
        // When Gold is zero or below, the whole method does nothing, so the no-gold panel stays
        // hidden in that case.
        if (Preferences.Instance.Gold>0)
        {
            // Each pack gives 300 money per gold: 50 gold buys 15000, 150 buys 45000 and 300 buys
            // 90000. Any other val, or too little gold, goes to the panel.
            if (val == 50 && Preferences.Instance.Gold >= 50)
            {
                Preferences.Instance.Money += 15000;
                money.text = Preferences.Instance.Money.ToString();


                // Money is credited before Gold is deducted, and each assignment triggers its own
                // full Save, so one purchase saves twice.
                Preferences.Instance.Gold -= val;
                gold.text = Preferences.Instance.Gold.ToString();
            }
            else if (val == 150 && Preferences.Instance.Gold >= 150)
            {
                Preferences.Instance.Money += 45000;
                money.text = Preferences.Instance.Money.ToString();


                Preferences.Instance.Gold -= val;
                gold.text = Preferences.Instance.Gold.ToString();
            }
            else if (val == 300 && Preferences.Instance.Gold >= 300)
            {
                Preferences.Instance.Money += 90000;
                money.text = Preferences.Instance.Money.ToString();


                Preferences.Instance.Gold -= val;
                gold.text = Preferences.Instance.Gold.ToString();
            }
            else
            {
                noGoldPnalForMoney.SetActive(true);
            }
           
        }
        
    }

    public void BuyFuel(int val)
    {
        // As in BuyMoney, zero gold skips every branch, including the val 3 case.
        if (Preferences.Instance.Gold > 0)
        {

            // This branch only writes a log message; it changes neither fuel nor gold.
            if (val == 3)
            {
                Debug.Log("ShowVideo Ads");
            }
            else if (val == 9 && Preferences.Instance.Gold >= 30)
            {
                Preferences.Instance.Fuel += 9;
                fuel.text = Preferences.Instance.Fuel.ToString();


                Preferences.Instance.Gold -= 30;
                gold.text = Preferences.Instance.Gold.ToString();
            }

            else if (val == 15 && Preferences.Instance.Gold >= 45)
            {
                Preferences.Instance.Fuel += 15;
                fuel.text = Preferences.Instance.Fuel.ToString();


                Preferences.Instance.Gold -= 45;
                gold.text = Preferences.Instance.Gold.ToString();
            }
            else
            {
                NoGoldPanalForFuel.SetActive(true);
            }
        }
    }



}
