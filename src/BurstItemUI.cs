/*
 * Setting bling stores it and activates the common, rare or epic object matching its rarity; any
 * other rarity activates nothing, and nothing is deactivated.
 */
using UnityEngine;

public class BurstItemUI : MonoBehaviour
{
	public GameObject common;
	public GameObject rare;
	public GameObject epic;

	private Bling _bling;
	public Bling bling
	{
		set
		{
			_bling = value;

			if(_bling.type.rarity == BlingType.Rarity.Common)
				common.SetActive(true);
			else if(_bling.type.rarity == BlingType.Rarity.Rare)
				rare.SetActive(true);
			else if(_bling.type.rarity == BlingType.Rarity.Epic)
				epic.SetActive(true);
		}
	}
}
