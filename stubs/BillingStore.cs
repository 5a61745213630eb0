// Stand-in for the app store's billing service (in-app purchases; not rebuilt). It holds the
// product ids and price strings registered at start-up and reports ready a moment later. Every
// purchase answers unpaid (cancelled), so nothing is granted; only a test's own call may set
// answerPaid, and no start option, setting or host command sets it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class BillingStore
{
	static readonly Dictionary<string, string> prices = new Dictionary<string, string>();

	public static bool isReady { get; private set; }

	/// <summary>
	/// Set by tests only: purchases of registered products answer paid.
	/// </summary>
	public static bool answerPaid;

	public static void Initialize(IDictionary<string, string> products, Action onReady)
	{
		isReady = false;
		prices.Clear();
		foreach (KeyValuePair<string, string> product in products)
			prices[product.Key] = product.Value;
		EngineLoop.Later(() =>
		{
			isReady = true;
			onReady();
		});
	}

	/// <summary>
	/// The registered price string; empty before the store is ready or for an unknown product.
	/// </summary>
	public static string GetPrice(string productId)
	{
		string price;
		return isReady && prices.TryGetValue(productId, out price) ? price : string.Empty;
	}

	/// <summary>
	/// Answers a moment later: onPaid with the product id, or onFailed with the reason.
	/// </summary>
	public static void Purchase(string productId, Action<string> onPaid, Action<string> onFailed)
	{
		Console.WriteLine("[Store] purchase " + productId + " " + GetPrice(productId));
		string failure = !isReady ? "store not ready" : !prices.ContainsKey(productId) ? "unknown product" : answerPaid ? null : "cancelled, unpaid";
		EngineLoop.Later(() =>
		{
			if (failure == null)
				onPaid(productId);
			else
				onFailed(failure);
		});
	}
}
