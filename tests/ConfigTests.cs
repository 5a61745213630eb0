/*
 * xUnit tests of how the game reads its remote config and live-ops JSON from files. Each test
 * points CONFIG_JSON_LOCATION at a fresh temporary folder, writes JSON there, starts GameManager
 * and ConfigManager, advances EngineLoop and then checks the model, the alerts and the news UI. A
 * relaunch is simulated by resetting the loop and reloading PlayerPrefs, so saved state carries
 * over. The tests share process-wide state (the environment variable, the static loop and the
 * alerts), which is why the assembly disables test parallelization.
 */
using System;
using System.IO;
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using Xunit;

public class ConfigTests
{
	readonly string folder;

	/// <summary>
	/// The config is read from files: a new empty folder per test, or the server stand-in's files.
	/// </summary>
	public ConfigTests()
	{
		TestStart.NewPlayer("config");
		folder = Directory.CreateTempSubdirectory("config-json").FullName;
		Environment.SetEnvironmentVariable("CONFIG_JSON_LOCATION", new Uri(folder + "/").AbsoluteUri);
	}

	/// <summary>
	/// Climbs four levels up from the build output folder to reach the stubs/config folder of the
	/// source tree.
	/// </summary>
	static string stubsConfig { get { return new Uri(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/config/"))).AbsoluteUri; } }

	void Write(string file, string json)
	{
		File.WriteAllText(Path.Combine(folder, file), json);
	}

	static string Bonus(string userId, string currency, int amount, string expirationDate)
	{
		// The currency argument becomes the key of the amount: Bonus("ALL", "coins", 50,
		// "2099-01-01") gives { 'userId': 'ALL', 'message': 'Thanks', 'coins': 50,
		// 'expirationDate': '2099-01-01' }.
		return "{ 'userId': '" + userId + "', 'message': 'Thanks', '" + currency + "': " + amount + ", 'expirationDate': '" + expirationDate + "' }";
	}

	static GameManager StartGame()
	{
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		new GameObject("ConfigManager").AddComponent<ConfigManager>();
		return gm;
	}

	static string[] AlertTitles()
	{
		return Alert.pending.Select(a => a.title).ToArray();
	}

	[Fact]
	public void StartGrantsEachBonusOnceForAllOrTheUserShowsThePopupOnceAndWarnsOfAnOtherVersion()
	{
		GameManager gm = StartGame();
		// The player id comes from the first start, so that the gem bonuses can target this
		// player.
		string user = gm.model.userId;
		EngineLoop.Run(0.1f);
		// Only the unexpired coin bonus for ALL applies (900 is for someone else and 700 has
		// expired), giving 50 coins; only the unexpired gem bonus applies, giving 7 gems.
		Write("hexario-config-google.json", "{ 'version': '0.9', 'checkVersion': true, 'popup': { 'title': 'Hello', 'message': 'Have fun' }, " +
			"'coinBonus': [ " + Bonus("someone-else", "coins", 900, "2099-01-01") + ", " + Bonus("ALL", "coins", 50, "2099-01-01") + ", " + Bonus("ALL", "coins", 700, "2000-01-01") + " ], " +
			"'gemBonus': [ " + Bonus(user, "gems", 80, "2000-01-01") + ", " + Bonus(user, "gems", 7, "2099-01-01") + " ] }");

		// The second launch must keep the totals at 50 and 7 and show no bonus or popup again,
		// while the version warning returns on every launch.
		for (int launch = 0; launch < 2; launch++) {
			EngineLoop.Reset();
			PlayerPrefs.Reload();
			gm = StartGame();
			EngineLoop.Run(0.1f);
			Assert.Equal(50, gm.model.coins);
			Assert.Equal(7, gm.model.gems);
			if (launch == 0) {
				Assert.Equal(new[] { "Bonus coins!", "Bonus gems!", "Hello", "Warning!" }, AlertTitles());
				Assert.Equal("Hi! Thanks Here are 50 free coins. Cheers!", Alert.pending[0].message);
			} else
				Assert.Equal(new[] { "Warning!" }, AlertTitles());
			Assert.Equal("Update Now", Alert.pending.Last().positiveLabel);
		}
	}

	[Fact]
	public void ResumeReloadsTheConfigOnlyWhileItHasNotLoaded()
	{
		StartGame();
		EngineLoop.Run(0.1f);
		ConfigManager config = Singleton<ConfigManager>.Instance;
		// No config file exists yet, so the first load fails.
		Assert.False(config.isLoaded);

		// The first pass writes 8 and the resume loads it; the second writes 9, but the config is
		// already loaded, so the resume does not reload it and the reward stays 8.
		foreach (int reward in new[] { 8, 9 }) {
			Write("hexario-config-google.json", "{ 'gemVideoReward': " + reward + ", 'coinBonus': [], 'gemBonus': [] }");
			EngineLoop.SendApplicationPause(false);
			EngineLoop.Run(0.1f);
			Assert.True(config.isLoaded);
			Assert.Equal(8, config.model.gemVideoReward);
		}
	}

	[Fact]
	public void LiveOpsLoadAPlainAndACumulativeTypeWhileEndedFutureAndMissingTypesReadInactive()
	{
		// The "s" format has no zone suffix, yet the startAt read back must be UTC.
		string now = DateTime.UtcNow.ToString("s");
		// CoinBonus runs now, BaseSale started two days ago and has ended, IAPBonus starts
		// tomorrow, and no entry exists for BlingBoxSale.
		Write("hexario-liveops-google.json", "{ 'liveOps': { " +
			"'CoinBonus': { 'type': 'CoinBonus', 'model': { 'startAt': '" + now + "', 'duration': 24, 'floatValue': 25.0 } }, " +
			"'BaseSale': { 'type': 'BaseSale', 'model': { 'startAt': '" + DateTime.UtcNow.AddDays(-2).ToString("s") + "', 'duration': 24, 'floatValue': 10.0 } }, " +
			"'IAPBonus': { 'type': 'IAPBonus', 'model': { 'startAt': '" + DateTime.UtcNow.AddDays(1).ToString("s") + "', 'duration': 24, 'floatValue': 10.0 } }, " +
			"'Cumulative': { 'type': 'Cumulative', 'cumulativeType': 'Score', 'model': { 'startAt': '" + now + "', 'duration': 24, 'intValue': 5000 } } } }");
		StartGame();
		Singleton<ConfigManager>.Instance.UpdateLiveOps();
		EngineLoop.Run(0.1f);

		Assert.False(LiveOpsController.IsTired());
		Assert.True(LiveOpsController.isCoinBonusActive);
		Assert.Equal(25f, LiveOpsController.coinBonus.bonusPercentage);
		Assert.Equal(DateTimeKind.Utc, LiveOpsController.coinBonus.startAt.Kind);
		Assert.False(LiveOpsController.isBaseSaleActive);
		Assert.False(LiveOpsController.isIAPBonusActive);
		Assert.False(LiveOpsController.isBlingBoxSaleActive);

		// The parsed model is saved, and reads back with the same events.
		LiveOpsModel saved = LiveOpsModel.Load(new LiveOpConverter());
		Assert.Equal(5000, Assert.IsType<LiveOpCumulative_Score>(saved.liveOps[LiveOp.Types.Cumulative]).intValue);
		Assert.IsType<LiveOp_CoinBonus>(saved.liveOps[LiveOp.Types.CoinBonus]);
	}

	[Fact]
	public void NewsShowsTheFallbackArticleThenOneArticlePerEntryWithIndicatorsUntilRead()
	{
		MainScene.Build();
		EngineLoop.Run(0.1f);
		NewsController news = (NewsController)Commands.Find(typeof(NewsController));
		Func<Article[]> articles = () => news.articleRoot.transform.Cast<Transform>().Select(t => t.GetComponent<Article>()).ToArray();
		// Before any config loads, the list holds only the fallback article and the unread
		// indicator is off.
		Assert.Equal("Sorry, unable to load news.", Assert.Single(articles()).message);
		Assert.False(news.indicator1.activeSelf);

		// A loaded config without news keeps the fallback, and opening it reads nothing.
		Write("hexario-config-google.json", "{ 'coinBonus': [], 'gemBonus': [] }");
		Singleton<ConfigManager>.Instance.UpdateConfigModel();
		Commands.Run("click news.Show");
		Assert.Equal("Sorry, unable to load news.", Assert.Single(articles()).message);
		Assert.False(Singleton<ConfigManager>.Instance.HasMoreNews());
		Commands.Run("key Escape");

		// Switches to the config files kept with the stubs, which hold two news entries.
		Environment.SetEnvironmentVariable("CONFIG_JSON_LOCATION", stubsConfig);
		Singleton<ConfigManager>.Instance.UpdateConfigModel();
		EngineLoop.Run(0.1f);
		Assert.Equal(new[] { "Winter update", "Bonus codes" }, articles().Select(a => a.title));
		Assert.Equal(new[] { "Read more", "" }, articles().Select(a => a.urlText));
		Assert.True(news.indicator1.activeSelf && news.indicator2.activeSelf);

		Commands.Run("click news.Show");
		// Opening the news marks it read, which clears both indicators and stores the latest news
		// date in the player model.
		Assert.False(news.indicator1.activeSelf || news.indicator2.activeSelf);
		Assert.Equal(Singleton<ConfigManager>.Instance.GetLatestNewsDate(), Singleton<GameManager>.Instance.model.lastNewsRead);
	}

	[Fact]
	public void ADeepLinkCodeIsGrantedOnceAndAnUsedCodeIsRefused()
	{
		MainScene.Build();
		EngineLoop.Run(0.1f);
		GameManagerModel model = Singleton<GameManager>.Instance.model;
		// The + in the message decodes to a space, so the alert quotes "Thanks a lot!".
		Commands.Run("deeplink app://bonus?c=gb5ram5z&m=Thanks+a+lot!&e=chatbot&t=survey");
		Commands.Run("wait 1");
		Assert.Equal("Cha-ching! Thanks a lot! Here's your bonus of 3000 coins and 300 gems!", Assert.Single(Alert.pending).message);
		Alert.Press(true);

		// The same code is refused the second time, and the balances stay at 3000 coins and 300
		// gems from the first grant.
		Commands.Run("deeplink app://bonus?c=gb5ram5z");
		Commands.Run("wait 1");
		Assert.Equal("Sorry, you have already claimed that code.", Assert.Single(Alert.pending).message);
		Alert.Press(true);
		Assert.Equal(3000, model.coins);
		Assert.Equal(300, model.gems);
	}
}
