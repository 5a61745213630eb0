/// <summary>
/// Looks up a box type's purchase price in the IAP box data.
/// </summary>
public static class BlinxBoxExtionsion
{
	public static int Cost(this BlingBox.Types type) {
		return IAPConstData.GetBoxData (type).cost;
	} 
}
