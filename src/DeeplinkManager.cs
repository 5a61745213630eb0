/*
 * Turns a deeplink string into a bonus grant: onDeeplink starts a coroutine that waits half a
 * second, parses the query into data, and for a "c" code adds the coins and gems BonusCodeConst
 * lists for it, unless the player's model already marks that code claimed. A grant saves, logs
 * optional analytics and shows an alert whose dismissal plays a sound and refreshes the UI;
 * otherwise a refusal alert is shown.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using PaperPlaneTools;

public class DeeplinkManager : Singleton<DeeplinkManager>
{
	/// <summary>
	/// Query keys mapped to values from the most recent deeplink, replaced on each parse.
	/// </summary>
	public Dictionary<string, string> data;

	void Start()
	{
		data = new Dictionary<string, string>();
	}

	public void onDeeplink(string deeplink)
	{
		StartCoroutine(ProcessDeeplink(deeplink));
	}

	IEnumerator ProcessDeeplink(string deeplink)
	{
		yield return new WaitForSeconds(0.5f);
		CustomDebug.Log("Deeplink: " + deeplink);

		ParseQueryString(deeplink);

		string message = string.Empty;
		if (data.ContainsKey("m"))
		{
			// The trailing space keeps the "m" text apart from the bonus phrase that follows it.
			message = WWW.UnEscapeURL(data["m"]) + " ";
		}

		if (data.ContainsKey("c"))
		{
			bool gotCoins = false;
			bool gotGems = false;
			int coins = 0;
			int gems = 0;

			// Coins
			if (BonusCodeConst.coinBonus.ContainsKey(data["c"]) && !Singleton<GameManager>.Instance.model.bonusCoinData.ContainsKey(data["c"]))
			{
				// Recording the code in bonusCoinData makes a repeated deeplink skip this grant.
				coins = BonusCodeConst.coinBonus[data["c"]];
				Singleton<GameManager>.Instance.model.coins += coins;
				Singleton<GameManager>.Instance.model.bonusCoinData.Add(data["c"], true);
				Singleton<GameManager>.Instance.Save();

				gotCoins = true;
			}

			// Gems
			if (BonusCodeConst.gemBonus.ContainsKey(data["c"]) && !Singleton<GameManager>.Instance.model.bonusGemData.ContainsKey(data["c"]))
			{
				// Checked independently of coins, so a code listed in both tables grants both.
				gems = BonusCodeConst.gemBonus[data["c"]];
				Singleton<GameManager>.Instance.model.gems += gems;
				Singleton<GameManager>.Instance.model.bonusGemData.Add(data["c"], true);
				Singleton<GameManager>.Instance.Save();

				gotGems = true;
			}

			if (gotCoins || gotGems)
			{
				// Got Gem Or Coins Bonus
				if (data.ContainsKey("e"))
				{
					if (data.ContainsKey("t"))
					{
						CustomDebug.Log("ChatBot event -- " + data["e"] + ", Type: " + data["t"]);
						AnalyticsManager.LogEvent(data["e"], new Dictionary<string, string> { {"Type", data["t"] } });
						AnalyticsManager.LogGAEvent(data["e"] + ":" + data["t"]);
					} else
					{
						CustomDebug.Log("ChatBot event -- " + data["e"]);
						AnalyticsManager.LogEvent(data["e"]);
						AnalyticsManager.LogGAEvent(data["e"]);
					}
				}

				string bonusString = "Cha-ching! " + message + "Here's your bonus of ";
				if (gotCoins)
				{
					bonusString += coins + " coins";
				}
				if (gotGems)
				{
					// Example: 100 coins and 5 gems read "100 coins and 5 gems!"; gems alone drop
					// the "and".
					bonusString += (gotCoins ? " and " : string.Empty) + gems + " gems";
				}
				bonusString += "!";

				new Alert("Bonus", bonusString)
					.SetPositiveButton("Accept Bonus", () =>
					{

					})
					.SetOnDismiss(() =>
					{
						StartCoroutine(UpdateUI());
					})
					.Show();
			} else
			{
				new Alert(string.Empty, "Sorry, you have already claimed that code.")
					.SetPositiveButton("Ok", () =>
					{

					})
					.Show();
			}
		}
	}

	/// <summary>
	/// Keeps the text after the first '?', splits on '&amp;' then '='; parts not splitting into
	/// exactly two map to an empty value, and a repeated key keeps its last value.
	/// </summary>
	void ParseQueryString(string s)
	{
		data.Clear();

		if (s.Contains("?"))
		{
			s = s.Substring(s.IndexOf('?') + 1);
		}

		foreach (string vp in s.Split('&'))
		{
			string[] singlePair = vp.Split('=');
			if (singlePair.Length == 2)
			{
				// Deeplink has value
				data[singlePair[0]] = singlePair[1];
			} else
			{
				// Deeplink doesn't have value
				data[singlePair[0]] = string.Empty;
			}
		}
	}

	/// <summary>
	/// Waits delay seconds before playing the coins sound and refreshing the game UI.
	/// </summary>
	IEnumerator UpdateUI(float delay = 0.5f)
	{
		yield return new WaitForSeconds(delay);
		MasterAudio.PlaySound("coins");
		Singleton<GameManager>.Instance.UpdateUI();
	}
}
