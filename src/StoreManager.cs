/*
 * Builds the store UI from configured item arrays and handles purchases paid in Gold.
 * InitializeStore fills each button's Name, Price and Icon children and wires its click to a
 * purchase by item ID. A virtual purchase checks Gold, deducts the price, shows the matching
 * dialogue and refreshes the Coins label.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreManager : MonoBehaviour {

    public VirtualItem[] VirtualItems;
    public CurrencyItem[] CurrencyItems;
    public GameObject[] MessageDialogue;      // 0 Success		1 Fail
    public Text Coins;


    void Start()
    {
        InitializeStore();
        UpdateCoins();
    }

    void InitializeStore()
    {
        //Initialize Virtual Items
        for (int i = 0; i < VirtualItems.Length; i++)
        {

            // Find looks up direct children by these exact names, so each item button needs
            // children named Name, Price and Icon.
            VirtualItems[i].ItemButton.transform.Find("Name").GetComponent<Text>().text = VirtualItems[i].Name;
            VirtualItems[i].ItemButton.transform.Find("Price").GetComponent<Text>().text = VirtualItems[i].Price.ToString();
            VirtualItems[i].ItemButton.transform.Find("Icon").GetComponent<Image>().sprite = VirtualItems[i].Icon;
            // Copying the ID into a local declared inside the loop gives each listener its own
            // value; capturing i instead would share one variable across all listeners.
            int item_id = VirtualItems[i].ItemID;
            VirtualItems[i].ItemButton.onClick.AddListener(() => {
                PurchaseVirtualItem(item_id);
            });
        }


        //Initialize InApp Items
        for (int j = 0; j < CurrencyItems.Length; j++)
        {

            CurrencyItems[j].ItemButton.transform.Find("Name").GetComponent<Text>().text = CurrencyItems[j].Name;
            CurrencyItems[j].ItemButton.transform.Find("Price").GetComponent<Text>().text = CurrencyItems[j].Price;
            CurrencyItems[j].ItemButton.transform.Find("Icon").GetComponent<Image>().sprite = CurrencyItems[j].Icon;
            int item_id = CurrencyItems[j].ItemID;
            CurrencyItems[j].ItemButton.onClick.AddListener(() =>
            {
                PurchaseInAppItem(item_id);
            });
        }
    }

    public void PurchaseVirtualItem(int id)
    {
        // IDs are 1-based positions: ID 1 buys VirtualItems[0], so the IDs must match the array
        // order.
        if (CoinsCheck(VirtualItems[id - 1].Price))
        {
            Preferences.Instance.Gold -= VirtualItems[id - 1].Price;
            MessageDialogue[0].SetActive(true);
            UpdateCoins();
        }
        else
        {
            MessageDialogue[1].SetActive(true);
        }
    }

    public void PurchaseInAppItem(int id)
    {
        UpdateCoins();
    }

    bool CoinsCheck(int amount)
    {
        // An equal amount counts as enough: 10 gold buys a 10-gold item and leaves 0.
        if (Preferences.Instance.Gold >= amount)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void UpdateCoins()
    {
        Coins.text = Preferences.Instance.Gold.ToString();
    }
}
