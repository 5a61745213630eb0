/// <summary>
/// Bundles store, transaction ID and payload strings; the empty constructor leaves each null.
/// </summary>
public class PurchaseReceipt
{
	public string Store;
	public string TransactionID;
	public string Payload;

	public PurchaseReceipt()
	{
	}
}
