/*
 * Stands for the empty choice at one bling location: selecting it passes null as the bling,
 * together with that location.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlingDefaultItem : MonoBehaviour
{
    public CustomizationController customizationController;
    public BlingType.Location location;
    public Image blingBG;
    public Image baseSelect;

    public void Toggle(bool showSelect)
    {
        baseSelect.gameObject.SetActive(showSelect);
    }

    public void Select()
    {
        customizationController.SelectBling(null, location);
    }
}
