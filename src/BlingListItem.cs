/*
 * Holds one bling in the customization list, shows its rarity badge, and passes selection to the
 * customization controller with the bling type's own location.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlingListItem : MonoBehaviour
{
    public CustomizationController customizationController;
    public Bling _bling;
    public Image blingBG;
    public Image baseSelect;
    public GameObject common;
    public GameObject rare;
    public GameObject epic;

    public Bling bling {
        get {
            return _bling;
        }
        set {
            _bling = value;
            // All three badges are hidden first, so exactly one shows for Common, Rare or Epic and
            // none shows for any other rarity.
            common.SetActive(false);
            rare.SetActive(false);
            epic.SetActive(false);
            if (_bling.type.rarity == BlingType.Rarity.Common) {
                common.SetActive(true);
            }
            else if (_bling.type.rarity == BlingType.Rarity.Rare) {
                rare.SetActive(true);
            }
            else if (_bling.type.rarity == BlingType.Rarity.Epic) {
                epic.SetActive(true);
            }
        }
    }

    public void Toggle(bool showSelect)
    {
        baseSelect.gameObject.SetActive(showSelect);
    }

    public void Select()
    {
        customizationController.SelectBling(bling, bling.type.location);
    }
}
