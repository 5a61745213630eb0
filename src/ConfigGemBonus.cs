/*
 * Plain data holder: four public string fields and one integer gem count.
 */
using UnityEngine;
using Newtonsoft.Json;

public class ConfigGemBonus
{
	public string userId;
	public string userName;
	public string message;
	public int gems;
	public string expirationDate;
}
