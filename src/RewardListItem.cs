using UnityEngine;
using UnityEngine.UI;

public class RewardListItem : MonoBehaviour {
	public Bling _bling;
	public Image blingBG;
	public GameObject common;
	public GameObject rare;
	public GameObject epic;
	public GameObject duplicate;
	public GameObject banner;
	public GameObject coin;
	public GameObject gem;
	public Text amount;

	public Bling bling {
		get { return _bling; }
		set {
			_bling = value;
			// All rarity frames are cleared first, so a reused item never shows two at once.
			common.SetActive(false);
			rare.SetActive(false);
			epic.SetActive(false);
			if (_bling.type.rarity == BlingType.Rarity.Common) {
				common.SetActive(true);
			} else if (_bling.type.rarity == BlingType.Rarity.Rare) {
				rare.SetActive(true);
			} else if (_bling.type.rarity == BlingType.Rarity.Epic) {
				epic.SetActive(true);
			}
			// A bling already owned is marked as a duplicate and shows the gem amount its rarity
			// is worth; the marks are cleared first, like the frames.
			duplicate.SetActive(false);
			banner.SetActive(false);
			gem.SetActive(false);
			amount.gameObject.SetActive(false);
			if (InventoryController.Contains(_bling)) {
				duplicate.SetActive(true);
				banner.SetActive(true);
				gem.SetActive(true);
				amount.gameObject.SetActive(true);
				amount.text = "+" + BlingFactory.blingDataConst[_bling.type.rarity].gems.ToString();
			}
		}
	}
}
