using System;
using System.IO;
using UnityEngine;
using PaperPlaneTools;
using Xunit;

/// <summary>
/// The back button and the Doug link on the main scene as the host builds it, driven by the
/// host's commands.
/// </summary>
public class HostTests
{
	public HostTests()
	{
		TestStart.NewPlayer("host");
		Start();
	}

	static void Start()
	{
		MainScene.Build();
		EngineLoop.Run(0.5f);
	}

	/// <summary>The text the commands print to the console.</summary>
	internal static string Printed(params string[] commands)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try {
			foreach (string command in commands)
				Commands.Run(command);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	[Fact]
	public void EscapeClosesTheUpperPanelInTheCodesOrderThenAsksToExit()
	{
		BackButtonController back = MainScene.backButton;
		// The secret panel opens first, the controls second; the code's order closes secret first.
		Commands.Run("click secret.Show");
		Commands.Run("click HelpUIButton.OpenControls");
		Assert.True(back.controlsPanel.isVisible);

		Commands.Run("key Escape");
		Assert.False(back.secretPanel.gameObject.activeSelf);
		Assert.True(back.controlsPanel.gameObject.activeSelf);
		Commands.Run("key Escape");
		Assert.False(back.controlsPanel.gameObject.activeSelf);
		Assert.Empty(Alert.pending);

		// The controls open once only: the flag is saved.
		Commands.Run("click HelpUIButton.OpenControls");
		Assert.False(back.controlsPanel.gameObject.activeSelf);

		Commands.Run("key Escape");
		Assert.Equal("Yes, Exit", Assert.Single(Alert.pending).positiveLabel);
		Assert.False(Commands.Run("alert positive"));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void BoxPanelsComeBeforeMenuPanelsAndALiveGameBeforeAll()
	{
		BackButtonController back = MainScene.backButton;
		int delivery = 0, unlock = 0, quit = 0;
		Action onDelivery = () => delivery++, onUnlock = () => unlock++, onQuit = () => quit++;
		GameManager.onBBDeliveryPanel += onDelivery;
		GameManager.onBBUnlockPanel += onUnlock;
		GameManager.onPlayerQuitGame += onQuit;
		try {
			Commands.Run("click secret.Show");
			back.bbUnlockPanel.SetActive(true);
			back.bbDeliveryPanel.SetActive(true);
			Commands.Run("key Escape");
			Assert.Equal((1, 0), (delivery, unlock));

			back.bbDeliveryPanel.SetActive(false);
			Commands.Run("key Escape");
			Assert.Equal((1, 1), (delivery, unlock));
			Assert.True(back.secretPanel.gameObject.activeSelf);

			// While a box is being viewed the key does nothing.
			back.bbUnlockPanel.SetActive(false);
			back.bbOpenViewPanel.SetActive(true);
			Commands.Run("key Escape");
			Assert.True(back.secretPanel.gameObject.activeSelf);
			Assert.Empty(Alert.pending);

			Singleton<GameManager>.Instance.isPlaying = true;
			Commands.Run("key Escape");
			Assert.Equal("Yes, Quit and Die", Assert.Single(Alert.pending).positiveLabel);
			Commands.Run("alert negative");
			Assert.Equal(0, quit);
			Commands.Run("key Escape");
			Commands.Run("alert positive");
			Assert.Equal(1, quit);
			Assert.False(Application.quitRequested);
		} finally {
			GameManager.onBBDeliveryPanel -= onDelivery;
			GameManager.onBBUnlockPanel -= onUnlock;
			GameManager.onPlayerQuitGame -= onQuit;
		}
	}

	[Fact]
	public void BlingUpdateShowsOnceAndOnlyToPlayersWhoHavePlayed()
	{
		Panel BlingUpdate() { return UnityEngine.Object.FindObjectOfType<BlingUpdateController>().blingUpdate; }
		// A new player does not see it, and the flag saved at this first start keeps it so.
		Assert.False(BlingUpdate().gameObject.activeSelf);
		Assert.True(Singleton<GameManager>.Instance.model.didShowBlingUpdate);

		EngineLoop.Reset();
		GameManagerModel played = GameManagerModel.NewUser();
		played.totalSeconds = 5;
		played.Save();
		Start();
		Assert.True(BlingUpdate().isVisible);
		EngineLoop.Reset();
		Start();
		Assert.False(BlingUpdate().gameObject.activeSelf);
	}

	[Fact]
	public void DougShowsAnInterstitialOnTheFirstClickEverAndThenOpensTheLink()
	{
		string first = Printed("click DougController.Launch");
		Assert.Contains("[Ad] interstitial", first);
		Assert.DoesNotContain("[OpenURL]", first);

		// The flag survives a restart.
		EngineLoop.Reset();
		PlayerPrefs.Reload();
		Start();
		string later = Printed("click DougController.Launch");
		Assert.Contains("[OpenURL] http://m.me/", later);
		Assert.DoesNotContain("[Ad]", later);
	}
}
