// skeleton: finished by the Shop work
using System;

/// <summary>
/// The store: product prices and purchases of coin and gem packs and of bling boxes.
/// </summary>
public class ShopManager : Singleton<ShopManager>
{
	public static Action onShopInit = () => { };

	public string GetProductPrice(IAPType type)
	{
		return string.Empty;
	}

	public void BuyProductID(IAPType type)
	{
	}

	public void BuyBox(BoxIAPType type)
	{
	}
}
