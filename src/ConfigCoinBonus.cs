/*
 * Plain data holder: four public string fields and one integer coin count.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ConfigCoinBonus
{
	public string userId;
	public string userName;
	public string message;
	public int coins;
	public string expirationDate;
}
