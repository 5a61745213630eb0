using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class MainScene
{
	/// <summary>
	/// The store manager, and the shop screen on the "shop" panel: three tabs, the coin and gem
	/// tabs with five packs each (amount, price and check mark; the second pack checked).
	/// </summary>
	static partial void BuildShop()
	{
		Root("ShopManager").AddComponent<ShopManager>();
		ShopUIController shop = backButton.shopPanel.gameObject.AddComponent<ShopUIController>();
		shop.coinTab = Ui.Child(shop.transform, "coinTab");
		shop.gemTab = Ui.Child(shop.transform, "gemTab");
		shop.boxesTab = Ui.Child(shop.transform, "boxesTab");
		shop.coinAmounts = Packs<Text>(shop.coinTab, "coinAmounts");
		shop.coinPrices = Packs<Text>(shop.coinTab, "coinPrices");
		shop.coinChecks = Packs<Transform>(shop.coinTab, "coinChecks").Select(t => t.gameObject).ToArray();
		shop.gemAmounts = Packs<Text>(shop.gemTab, "gemAmounts");
		shop.gemPrices = Packs<Text>(shop.gemTab, "gemPrices");
		shop.gemChecks = Packs<Transform>(shop.gemTab, "gemChecks").Select(t => t.gameObject).ToArray();
		foreach (GameObject check in shop.coinChecks.Concat(shop.gemChecks).Where((c, i) => i % 5 != 1))
			check.SetActive(false);
		Ui.Fill(shop);
	}

	static T[] Packs<T>(GameObject tab, string field) where T : Component
	{
		return Enumerable.Range(0, 5).Select(i => Ui.Child(tab.transform, field + i)).Select(go => (T)Ui.Component(go, typeof(T))).ToArray();
	}
}
