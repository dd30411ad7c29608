/*
 * Exercises the inventory, level select, shop, store and squad screens. Each is built from plain
 * objects by the helpers and then run for one frame so its start-up code runs. Balances and unlock
 * keys are seeded through Preferences or PlayerPrefs before a screen opens. Checks then read
 * labels, active flags, button states and the active scene. Every navigation check runs a frame
 * after the load call before reading Scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : Host
{
    /// <summary>
    /// Builds count objects named Item1 to ItemN in that order, letting make add components before
    /// the array is returned.
    /// </summary>
    static GameObject[] Objects(int count, Action<GameObject> make = null)
    {
        return Enumerable.Range(1, count).Select(i =>
        {
            GameObject g = new GameObject("Item" + i);
            if (make != null) make(g);
            return g;
        }).ToArray();
    }

    /// <summary>
    /// A slot is a button with one hidden "Lock" child at index 0. The open check below counts a
    /// slot as open when the button is interactable and that child is still hidden.
    /// </summary>
    static GameObject LockedSlot(GameObject slot)
    {
        slot.AddComponent<Button>();
        Child(slot, "Lock", false);
        return slot;
    }

    [Fact]
    public void InventoryOpensSlotsBySavedKeysAndMovesTheDot()
    {
        // Seeded keys: Vehicle3 and Companion2 set, Gun saved as 2. The expected result is gun
        // slots 0 and 2 open, companion slot 1 open, and only dot 2 on.
        P.Gold = 3;
        P.Money = 40;
        PlayerPrefs.SetInt("Vehicle3", 1);
        PlayerPrefs.SetInt("Companion2", 1);
        PlayerPrefs.SetInt("Gun", 2);
        InventryController inventory = Open<InventryController>(i =>
        {
            i.gunsImages = Objects(6, g => LockedSlot(g));
            i.companionImages = Objects(3, g => LockedSlot(g));
            i.dot = Objects(6);
        });
        Engine.Run(0);
        Assert.Equal(new[] { "3", "40" }, new[] { inventory.gold.text, inventory.money.text });
        Func<GameObject, bool> open = slot => slot.GetComponent<Button>().interactable && !slot.transform.GetChild(0).gameObject.activeSelf;
        Assert.Equal(new[] { true, false, true, false, false, false }, inventory.gunsImages.Select(open));
        Assert.Equal(new[] { false, true, false }, inventory.companionImages.Select(open));
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 6).Where(i => inventory.dot[i].activeSelf));
        // Clicking gun button 5 saves Gun as 4 and moves the single active dot to index 4, so the
        // click index and the saved value differ by one.
        inventory.onBtnClickGun(5);
        Assert.Equal(4, PlayerPrefs.GetInt("Gun"));
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 6).Where(i => inventory.dot[i].activeSelf));
        inventory.OnBAckBtnClick();
        Engine.Run(0);
        Assert.Equal("MainMenu", Scene);
    }

    /// <summary>
    /// Loads the LevelSelect scene and runs a frame before building the screen. The screen gets
    /// five level buttons, each with three disabled skull images, plus two empty chapter fill bars
    /// and five hidden objective windows. more can adjust it before it is shown.
    /// </summary>
    static LevelSelect Levels(Action<LevelSelect> more = null)
    {
        SceneManager.LoadScene("LevelSelect");
        Engine.Run(0);
        return Open<LevelSelect>(l =>
        {
            l.fillLevelchapter1.AddComponent<Image>().fillAmount = 0;
            l.fillLevelchapter2.AddComponent<Image>().fillAmount = 0;
            foreach (GameObject level in Objects(5))
            {
                LevelSkulls skulls = level.AddComponent<LevelSkulls>();
                GameObject[] images = Objects(3, g => g.AddComponent<Image>().enabled = false);
                skulls.skull1 = images[0];
                skulls.skull2 = images[1];
                skulls.skull3 = images[2];
                l.LevelButtons.Add(level.AddComponent<Button>());
            }
            l.objectiveWindow = Objects(5, g => g.SetActive(false));
            if (more != null) more(l);
        });
    }

    /// <summary>
    /// Reports which of a level's three skull images are enabled, in order.
    /// </summary>
    static bool[] Skulls(Button level)
    {
        LevelSkulls s = level.GetComponent<LevelSkulls>();
        return new[] { s.skull1, s.skull2, s.skull3 }.Select(g => g.GetComponent<Image>().enabled).ToArray();
    }

    [Fact]
    public void LevelSelectFillsTheChapterPaysATierLocksAndPlays()
    {
        // Setup: 22 chapter-one skulls, level 2 reached, 4 fuel, current level 3, the first skull
        // reward already claimed, and 2 and 3 stars saved for the first two levels.
        P.SkullChap1 = 22;
        P.Level = 2;
        P.Fuel = 4;
        GameManager.Instance.CurrentLevel = 3;
        PlayerPrefs.SetInt("FirstRewardSkull_1", 1);
        PlayerPrefs.SetInt("LevelStar1", 2);
        PlayerPrefs.SetInt("LevelStar2", 3);
        LevelSelect select = Levels(l => l.Locked = true);
        Engine.Run(0);
        Assert.True(select.chap1.activeSelf && select.rightbtn.activeSelf && !select.chap2.activeSelf);
        // Current level 3 selects chapter one, and its bar fills to 0.7333, which is 22/30 to four
        // places.
        Assert.Equal(0.7333, select.fillLevelchapter1.GetComponent<Image>().fillAmount, 4);
        Assert.Equal("22", select.skullText1.text);
        // Opening the screen pays the second skull tier: gold goes from 0 to 1, both gold stacks
        // show, and SecondRewardSkull_1 is saved.
        Assert.Equal(1, P.Gold);
        Assert.True(select.goldStack.activeSelf && select.goldStackGood.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SecondRewardSkull_1"));
        // With Locked set and Level 2, only the first two buttons are interactable. Lit skulls
        // follow the saved stars: 2, then 3, then none for the unplayed third level.
        Assert.Equal(new[] { true, true, false, false, false }, select.LevelButtons.Select(b => b.interactable));
        Assert.Equal(new[] { true, true, false }, Skulls(select.LevelButtons[0]));
        Assert.Equal(new[] { true, true, true }, Skulls(select.LevelButtons[1]));
        Assert.Equal(new[] { false, false, false }, Skulls(select.LevelButtons[2]));
        select.OnlevelClick(1);
        Assert.True(select.objWindow.activeSelf && select.objectiveWindow[1].activeSelf);

        // Playing level 2 sets current level 2 and session status 1, shows the load screen and
        // takes 3 fuel (4 to 1). The next frame fills the bar to 1, and the frame after loads "new
        // ligh01".
        select.PlayLevel(2);
        Assert.Equal(new[] { 2, 1 }, new[] { GameManager.Instance.CurrentLevel, GameManager.Instance.SessionStatus });
        Assert.True(select.Load_Screen.activeSelf);
        Assert.Equal(1, P.Fuel);
        Assert.Equal("1", select.fuel.text);
        Engine.Run(0);
        Assert.Equal(1f, select.FillBar.value);
        Engine.Run(0);
        Assert.Equal("new ligh01", Scene);
    }

    [Fact]
    public void LevelSelectRules_NoFuelChapterTwoTiersOnceAVisitAndTheTutorial()
    {
        // Only 2 fuel, less than the 3 a play took above, so PlayLevel(12) later just opens the
        // no-fuel panel and leaves fuel and current level as they were.
        P.Fuel = 2;
        GameManager.Instance.CurrentLevel = 11;
        // Tutorial step 8 advances to 9 and shows the tutorial window pointing at the level 2
        // button.
        PlayerPrefs.SetInt("isFirstTime", 8);
        LevelSelect select = Levels();
        Engine.Run(0);
        // Current level 11 selects chapter two with the left arrow. With Locked unset, every level
        // button is interactable.
        Assert.True(select.chap2.activeSelf && select.leftbtn.activeSelf && !select.chap1.activeSelf);
        // With no chapter-two skulls nothing is paid, so money and gold stay 0.
        Assert.Equal("0", select.skullText2.text);
        Assert.Equal(new[] { 0, 0 }, new[] { P.Money, P.Gold });
        Assert.False(select.moneyStack_2.activeSelf);
        Assert.True(select.LevelButtons.All(b => b.interactable));
        Assert.Equal(9, PlayerPrefs.GetInt("isFirstTime"));
        Assert.True(select.tutorialWindow.activeSelf && select.level2btn.activeSelf);
        select.PlayLevel(12);
        Assert.True(select.noFuelPanal.activeSelf);
        Assert.Equal(2, P.Fuel);
        Assert.Equal(11, GameManager.Instance.CurrentLevel);

        // With 25 chapter-two skulls, each reopening pays one tier: 500 money first, then 1 gold,
        // and a third visit adds nothing.
        P.SkullChap2 = 25;
        select = Levels();
        Engine.Run(0);
        Assert.Equal(500, P.Money);
        Assert.True(select.moneyStack_2.activeSelf);
        select = Levels();
        Engine.Run(0);
        Assert.Equal(new[] { 500, 1 }, new[] { P.Money, P.Gold });
        Assert.True(select.goldStack_2.activeSelf);
        select = Levels();
        Engine.Run(0);
        Assert.Equal(1, P.Gold);

        select.BackBtn();
        Engine.Run(0);
        Assert.Equal("MainMenu", Scene);
        select = Levels();
        // With Escape held, after two frames the active scene is build index 1.
        Engine.KeysHeld.Add(KeyCode.Escape);
        Engine.Run(0);
        Engine.Run(0);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ShopBuysMoneyAndFuelWithGold()
    {
        P.Gold = 200;
        ShopManager shop = Open<ShopManager>();
        Engine.Run(0);
        Assert.Equal("200", shop.gold.text);
        // 150 gold buys 45000 money, and then 9 fuel costs 30 gold, leaving 20.
        shop.BuyMoney(150);
        Assert.Equal(new[] { 45000, 50 }, new[] { P.Money, P.Gold });
        shop.BuyFuel(9);
        Assert.Equal(new[] { 9, 20 }, new[] { P.Fuel, P.Gold });
        Assert.Equal(new[] { "45000", "20", "9" }, new[] { shop.money.text, shop.gold.text, shop.fuel.text });
        P.Gold = 345;
        // From 345 gold, the 300 purchase adds 90000 money and leaves 45. The 15-fuel pack uses
        // those 45, and BuyMoney(50) with no gold left changes nothing, ending at 135000 money, 24
        // fuel and 0 gold.
        shop.BuyMoney(300);
        shop.BuyFuel(15);
        shop.BuyMoney(50);
        Assert.Equal(new[] { 135000, 24, 0 }, new[] { P.Money, P.Fuel, P.Gold });
        shop.OnBAckBtnClick();
        Engine.Run(0);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void ShopWithTooLittleGoldOpensThePanel_NoGoldDoesNothing_3FuelOnlyLogs()
    {
        P.Gold = 40;
        ShopManager shop = Open<ShopManager>();
        // BuyFuel(3) only prints a video-ad line. With 40 gold, the 50 money and 15 fuel purchases
        // each open their own no-gold panel and change no balance.
        Assert.Contains("ShowVideo Ads", Output(() => shop.BuyFuel(3)));
        shop.BuyMoney(50);
        Assert.True(shop.noGoldPnalForMoney.activeSelf);
        shop.BuyFuel(15);
        Assert.True(shop.NoGoldPanalForFuel.activeSelf);
        Assert.Equal(new[] { 40, 0, 0 }, new[] { P.Gold, P.Money, P.Fuel });
        // With 0 gold neither purchase opens a panel.
        P.Gold = 0;
        shop.noGoldPnalForMoney.SetActive(false);
        shop.NoGoldPanalForFuel.SetActive(false);
        shop.BuyMoney(50);
        shop.BuyFuel(9);
        Assert.False(shop.noGoldPnalForMoney.activeSelf || shop.NoGoldPanalForFuel.activeSelf);
    }

    /// <summary>
    /// The store finds the Name, Price and Icon children by name and fills them in.
    /// </summary>
    static Button ItemButton()
    {
        GameObject button = new GameObject("Item");
        Child(button, "Name").AddComponent<Text>();
        Child(button, "Price").AddComponent<Text>();
        Child(button, "Icon").AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    [Fact]
    public void StoreLabelsItsItemsAndSellsForGold()
    {
        P.Gold = 7;
        Sprite icon = new Sprite();
        StoreManager store = Open<StoreManager>(s =>
        {
            s.VirtualItems = new[] { new VirtualItem { Name = "Ammo", Price = 5, ItemID = 1, Icon = icon, ItemButton = ItemButton() }, new VirtualItem { Name = "Armour", Price = 10, ItemID = 2, ItemButton = ItemButton() } };
            s.CurrencyItems = new[] { new CurrencyItem { Name = "Pack", Price = "0.99", ItemID = 1, ItemButton = ItemButton() } };
            s.MessageDialogue = Objects(2, g => g.SetActive(false));
        });
        // The first frame labels each item and shows the balance of 7. The icon is the same Sprite
        // instance that was assigned.
        Engine.Run(0);
        Transform ammo = store.VirtualItems[0].ItemButton.transform;
        Assert.Equal(new[] { "Ammo", "5" }, new[] { ammo.Find("Name").GetComponent<Text>().text, ammo.Find("Price").GetComponent<Text>().text });
        Assert.Same(icon, ammo.Find("Icon").GetComponent<Image>().sprite);
        Assert.Equal("0.99", store.CurrencyItems[0].ItemButton.transform.Find("Price").GetComponent<Text>().text);
        Assert.Equal("7", store.Coins.text);

        // Armour at 10 costs more than the 7 gold held, so message 1 shows and gold is unchanged.
        // Ammo at 5 shows message 0, drops gold to 2 and refreshes the label.
        store.VirtualItems[1].ItemButton.onClick.Invoke();
        Assert.True(store.MessageDialogue[1].activeSelf);
        Assert.False(store.MessageDialogue[0].activeSelf);
        Assert.Equal(7, P.Gold);
        store.VirtualItems[0].ItemButton.onClick.Invoke();
        Assert.True(store.MessageDialogue[0].activeSelf);
        Assert.Equal(2, P.Gold);
        Assert.Equal("2", store.Coins.text);
        P.Gold = 9;
        // The currency item's click leaves gold at 9 and refreshes the label to it.
        store.CurrencyItems[0].ItemButton.onClick.Invoke();
        Assert.Equal("9", store.Coins.text);
    }

    /// <summary>
    /// Loads the SquadSelection scene first. Three companions are priced 0, 100 and 200, with a
    /// bus, spec and model object each, and the turning cylinder is on.
    /// </summary>
    static SquadSelection Squad()
    {
        SceneManager.LoadScene("SquadSelection");
        Engine.Run(0);
        return Open<SquadSelection>(s =>
        {
            s.buses = Objects(3);
            s.specs = Objects(3);
            s.prices = new[] { 0, 100, 200 };
            s.InsideCompanion = Objects(3);
            s.cylender.SetActive(true);
        });
    }

    [Fact]
    public void SquadTurnsToTheNextCompanionAndBuysIt()
    {
        // Companion1 is owned, so companion 1 shows "Owned" with no lock. Tutorial step 6 becomes
        // 7 and points at the hire button.
        P.Phone = 150;
        P.Gold = 6;
        PlayerPrefs.SetInt("Companion1", 1);
        PlayerPrefs.SetInt("isFirstTime", 6);
        SquadSelection squad = Squad();
        Assert.Equal(1, SquadSelection.companionNo);
        Assert.Equal(new[] { "6", "150", "Owned" }, new[] { squad.gold.text, squad.totalphone.text, squad.price.text });
        Assert.False(squad.lockImage.activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("isFirstTime"));
        Assert.True(squad.tutorialWindow.activeSelf && squad.hireBtn.activeSelf);

        // RightFun moves to companion 2 at 100: the lock and buy button show, only spec 2 shows,
        // and both arrows hide while turning.
        squad.RightFun();
        Assert.Equal(2, SquadSelection.companionNo);
        Assert.Equal("100", squad.price.text);
        Assert.True(squad.lockImage.activeSelf && squad.buyButton.activeSelf);
        Assert.Equal(new[] { false, true, false }, squad.specs.Select(g => g.activeSelf));
        Assert.False(squad.leftBtn.activeSelf || squad.rightBtn.activeSelf);
        // After one second the cylinder is at 120 degrees and the arrows return. A quarter second
        // later the selected model is at scale 1.2 and the others at 1.1.
        Engine.Run(1);
        Assert.Equal(120f, squad.cylender.transform.localEulerAngles.y);
        Assert.True(squad.leftBtn.activeSelf && squad.rightBtn.activeSelf);
        Engine.Run(0.25f);
        Assert.Equal(new[] { 1.1f, 1.2f, 1.1f }, squad.InsideCompanion.Select(g => g.transform.localScale.x));

        // Buying takes the price of 100 from 150 phone credit, leaving 50, saves Companion2 and
        // shows "Owned". Selecting then loads build index 5.
        squad.BuyButton();
        Assert.Equal(50, P.Phone);
        Assert.Equal(1, PlayerPrefs.GetInt("Companion2"));
        Assert.Equal("Owned", squad.price.text);
        squad.SelectVehicle();
        Engine.Run(0);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SquadWrapsBothWays_BuysOnlyWithCreditWhenNotOwned_SelectsOnlyWhenOwned()
    {
        P.Phone = 150;
        SquadSelection squad = Squad();
        // LeftFun from companion 1 wraps to 3 and turns the cylinder to 250 degrees. Selecting an
        // unowned companion stays in this scene. Buying with 150 against a price of 200 opens the
        // panel, which is gone within 2 seconds.
        squad.LeftFun();
        Engine.Run(1);
        Assert.Equal(3, SquadSelection.companionNo);
        Assert.Equal(250f, squad.cylender.transform.localEulerAngles.y);
        squad.SelectVehicle();
        squad.BuyButton();
        Assert.True(squad.NoInterComPanal.activeSelf);
        Assert.Equal(150, P.Phone);
        Engine.Run(2);
        Assert.False(squad.NoInterComPanal.activeSelf);
        Assert.Equal("SquadSelection", Scene);
        // RightFun from 3 wraps back to 1 at 0 degrees. Buying a companion already owned opens the
        // same panel and charges nothing.
        squad.RightFun();
        Engine.Run(1);
        Assert.Equal(1, SquadSelection.companionNo);
        Assert.Equal(0f, squad.cylender.transform.localEulerAngles.y);
        PlayerPrefs.SetInt("Companion1", 1);
        squad.BuyButton();
        Assert.True(squad.NoInterComPanal.activeSelf);
        Assert.Equal(150, P.Phone);
        squad.BackButton();
        Engine.Run(0);
        Assert.Equal("MainMenu", Scene);
    }
}
