/*
 * Serializable data holders for shop entries, filled in the Unity Inspector: one kind has an
 * integer price and amount, the other a text price.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VirtualItem
{
    public string Name;
    public int ItemID;
    public string ItemKey;
    public int Price;
    public int AmountToGive;
    public Sprite Icon;
    public Button ItemButton;

}
[System.Serializable]
public class CurrencyItem
{
    public string Name;
    public int ItemID;
    public string ItemKey;
    /// <summary>
    /// Price is a string here, unlike VirtualItem's integer Price.
    /// </summary>
    public string Price;
    public Sprite Icon;
   public Button ItemButton;
}
