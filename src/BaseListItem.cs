/*
 * Drives one base tile in the customization list. The property setters keep the price label, the
 * new tag and the price tag in step with their values. Selecting the tile either equips a base the
 * player already owns, or it checks coins, asks for confirmation, and then buys and equips the
 * base.
 */
using UnityEngine;
using UnityEngine.UI;
using PaperPlaneTools;

public class BaseListItem : MonoBehaviour
{
    public CustomizationController customizationController;
    public string baseName;
    public Image baseBG;
    public Image baseSelect;
    public Image baseNewTag;
    public Text basePriceText;
    public Image basePriceTag;
    public BaseCategoryType category;

    /// <summary>
    /// Setting _basePrice directly, as the inspector does, skips the label update; only the
    /// basePrice setter refreshes the text.
    /// </summary>
    [SerializeField]
    public int _basePrice;
    public int basePrice {
        get {
            return _basePrice;
        }
        set {
            _basePrice = value;
            basePriceText.text = string.Empty + _basePrice;
        }
    }

    bool _isNew;
    public bool isNew {
        get {
            return _isNew;
        }
        set {
            _isNew = value;
            baseNewTag.gameObject.SetActive(_isNew);
        }
    }

    bool _isUnlocked;
    public bool isUnlocked {
        get {
            return _isUnlocked;
        }
        set {
            _isUnlocked = value;
            // The price tag shows only while the base is locked.
            this.basePriceTag.gameObject.SetActive(!_isUnlocked);
        }
    }

    public void UpdateColor() {
        baseBG.color = UserAvatarController.BaseColor(baseName);
    }

    public void Toggle(bool showSelect)
    {
        baseSelect.gameObject.SetActive(showSelect);
    }

    public void Select()
    {
        // Ownership checks and selection use the GameObject's name through base.name, not the
        // baseName field that UpdateColor uses.
        if (InventoryController.ContainsBase(base.name))
        {
            customizationController.SelectBase(base.name);
        }
        else
        {
            // The check is inclusive: a player with 500 coins can buy a base priced 500.
            if (Singleton<GameManager>.Instance.model.coins >= basePrice)
            {
                new Alert(string.Empty, "Do you want to buy this base for " + basePrice + " coins?")
                    .SetPositiveButton("Yes, Buy", () =>
                    {
                        // The order is spend, grant, mark unlocked, save, refresh the UI, then
                        // select, so the purchase is saved before the base is equipped.
                        Singleton<GameManager>.Instance.SpendCoins(basePrice, "base", base.name);
                        InventoryController.AddBase(base.name);
                        isUnlocked = true;
                        Singleton<GameManager>.Instance.Save();
                        Singleton<GameManager>.Instance.UpdateUI();
                        customizationController.SelectBase(base.name);
                    })
                    .SetNegativeButton("No Thanks", () => { })
                    .SetOnDismiss(() => { })
                    .Show();
            }
            else
            {
                new Alert(string.Empty, "You don't have enough coins!")
                    .SetPositiveButton("Ok", () => { })
                    .Show();
            }
        }
    }
}
