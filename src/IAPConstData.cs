using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Store amounts per IAP product, plus box bundles keyed by box product.
/// </summary>
public static class IAPConstData {
	public static readonly Dictionary<IAPType, int> data = new Dictionary<IAPType, int>() {
		{ IAPType.Coins1, 2500 },
		{ IAPType.Coins2, 12500 },
		{ IAPType.Coins3, 35000 },
		{ IAPType.Coins4, 75000 },
		{ IAPType.Coins5, 250000 },
		
		{ IAPType.Gems1, 100 },
		{ IAPType.Gems2, 500 },
		{ IAPType.Gems3, 1400 },
		{ IAPType.Gems4, 3000 },
		{ IAPType.Gems5, 10000 },
	};

	/// <summary>
	/// Each entry gives the box type, the reward type, and an integer amount.
	/// </summary>
	public static readonly Dictionary<BoxIAPType, BoxIAPData> boxData = new Dictionary<BoxIAPType, BoxIAPData>() {
		{ BoxIAPType.Box1, new BoxIAPData(BlingBox.Types.Regular,	BlingBox.RewardTypes.None,		50) },
		{ BoxIAPType.Box2, new BoxIAPData(BlingBox.Types.Big,		BlingBox.RewardTypes.Recipe1,	250) },
		{ BoxIAPType.Box3, new BoxIAPData(BlingBox.Types.Bigazz,	BlingBox.RewardTypes.Recipe2,	500) },
	};
	
	/// <summary>
	/// Throws KeyNotFoundException for any IAPType that has no entry in data.
	/// </summary>
	public static int GetAmount(IAPType iap) {
		return data[iap];
	}
	
	/// <summary>
	/// Coin and gem classification comes from the enum name, so any IAPType whose name contains
	/// "Coins" is counted as coins and everything else as gems. Renaming an enum member would
	/// change this result.
	/// </summary>
	public static int GetTotal(IAPType iapType, out bool isCoins) {
		isCoins = iapType.ToString().Contains("Coins");
		return data[iapType];
	}

	public static BoxIAPData GetBoxData(BoxIAPType iap) {
		return boxData[iap];
	}

	/// <summary>
	/// When no entry matches, FirstOrDefault returns a default KeyValuePair, so the method returns
	/// null for a class BoxIAPData or a default struct for a struct BoxIAPData. When several
	/// entries match, the first in dictionary enumeration order is returned.
	/// </summary>
	public static BoxIAPData GetBoxData(BlingBox.Types boxType) {
		KeyValuePair<BoxIAPType, BoxIAPData> result = 
			boxData.Where(bd => bd.Value.boxType == boxType).FirstOrDefault();
		return result.Value;
	}
}
