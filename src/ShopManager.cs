using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The store: coin and gem packs are bought through the billing service, which deposits the pack's
/// amount once paid; bling boxes are bought with gems and open on the rewards screen.
/// </summary>
public class ShopManager : Singleton<ShopManager>
{
	public static Action onShopInit = () => { };

	/// <summary>
	/// The price string of each product, registered with the store at start-up.
	/// </summary>
	static readonly Dictionary<IAPType, string> prices = new Dictionary<IAPType, string>() {
		{ IAPType.Coins1, "$0.99" },
		{ IAPType.Coins2, "$4.99" },
		{ IAPType.Coins3, "$9.99" },
		{ IAPType.Coins4, "$19.99" },
		{ IAPType.Coins5, "$49.99" },

		{ IAPType.Gems1, "$0.99" },
		{ IAPType.Gems2, "$4.99" },
		{ IAPType.Gems3, "$9.99" },
		{ IAPType.Gems4, "$19.99" },
		{ IAPType.Gems5, "$49.99" },
	};

	/// <summary>
	/// Whether the store is ready and prices can be read; onShopInit has run by then.
	/// </summary>
	public bool isInitialized { get { return BillingStore.isReady; } }

	protected ShopManager() { }

	void Start() {
		BillingStore.Initialize(prices.ToDictionary(p => ProductId(p.Key), p => p.Value), () => onShopInit());
	}

	static string ProductId(IAPType type) {
		return type.ToString().ToLowerInvariant();
	}

	/// <summary>
	/// Empty until the store is ready.
	/// </summary>
	public string GetProductPrice(IAPType type) {
		return BillingStore.GetPrice(ProductId(type));
	}

	/// <summary>
	/// Once paid, the purchase is recorded and the pack's amount is deposited in coins or gems; else
	/// nothing is granted.
	/// </summary>
	public void BuyProductID(IAPType type) {
		BillingStore.Purchase(ProductId(type), id => {
			bool isCoins;
			int amount = IAPConstData.GetTotal(type, out isCoins);
			CustomDebug.Log("Purchased " + type + ": " + amount + (isCoins ? " coins" : " gems"));
			Singleton<GameManager>.Instance.model.didPurchase = true;
			if (isCoins) {
				Singleton<GameManager>.Instance.model.coins += amount;
				Singleton<GameManager>.Instance.Save();
				Singleton<GameManager>.Instance.UpdateUI();
			}
			else
				Singleton<GameManager>.Instance.DepositGems(amount, 0f, "iap" + type, false);
		}, reason => {
			CustomDebug.Log("Purchase of " + type + " failed (" + reason + "): nothing was granted.");
		});
	}

	/// <summary>
	/// Short of gems, RewardController spends nothing and makes no box, and nothing opens.
	/// </summary>
	public void BuyBox(BoxIAPType type) {
		BoxIAPData data = IAPConstData.GetBoxData(type);
		if (RewardController.PurchaseBlingBox(data.boxType, data.boxRecipe) == null) {
			CustomDebug.Log("Not enough gems for " + type + " (" + data.cost + " gems).");
			return;
		}
		GameManager.onOpenPurchasedBlingBox();
	}
}
