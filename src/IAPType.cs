/// <summary>
/// The coin and gem packs; IAPConstData counts a type as coins when its name contains "Coins".
/// </summary>
public enum IAPType
{
	Coins1,
	Coins2,
	Coins3,
	Coins4,
	Coins5,
	Gems1,
	Gems2,
	Gems3,
	Gems4,
	Gems5,
}
