/*
 * Shows one entry in a skin list. The background color comes from the skin name and the stroke
 * color comes from UserAvatarController. The entry shows or hides its select and new-tag images,
 * and Select passes the Unity object's name to the customization controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinListItem : MonoBehaviour {

    public CustomizationController customizationController;
    public string skinName;
    public Image skinBG;
    public Image skinStroke;
    public Image skinSelect;
    public Image skinNewTag;

    private bool _isNew;
    public bool isNew
    {
        get
        {
            return _isNew;
        }
        set
        {
            // Setting isNew also shows or hides the new tag at once.
            _isNew = value;
            skinNewTag.gameObject.SetActive(_isNew);
        }
    }
    public SkinCategoryType category;

	public void UpdateColor ()
    {
        skinStroke.color = UserAvatarController.skinStrokeColor;
        skinBG.color = UserAvatarController.SkinColor(skinName);
	}

    public void Toggle(bool showSelect)
    {
        skinSelect.gameObject.SetActive(showSelect);
    }

    public void Select()
    {
        customizationController.SelectSkin(name, true);
    }
}
