/*
 * Runs a shop screen with coin, gem and box tabs. Pack amounts and store prices are filled in once
 * ShopManager is initialized. The screen marks which coin or gem pack is chosen and passes
 * purchases to ShopManager. UpdateUI resets the daily free-gem video count when the day changes
 * and refreshes the ad notes and the video indicator. It runs on config loads, game UI updates,
 * every tab switch and before a video is offered. The chosen pack indices coins and gems are set
 * by SelectCoinIAP and SelectGemIAP and read by BuyCoins and BuyGems.
 */
using System;
using DG.Tweening;
using I2.Loc;
using PaperPlaneTools;
using UnityEngine;
using UnityEngine.UI;

public class ShopUIController : MonoBehaviour
{
    //tabs
    public Image coinButtonBG;
    public Text coinButtonText;
    public GameObject coinTab;
    public Image gemButtonBG;
    public Text gemButtonText;
    public GameObject gemTab;
    public Image boxesButtonBG;
    public Text boxesButtonText;
    public GameObject boxesTab;
    public GameObject[] coinChecks;
    public GameObject[] gemChecks;

    //ui
    public Text[] coinAmounts;
    public Text[] coinPrices;
    public Text[] gemAmounts;
    public Text[] gemPrices;
    public Text videoReward;
    public Text adNote1;
    public Text adNote2;
    public GameObject videoIndicator;

    /// <summary>
    /// Index of the chosen coin pack, from 0 to 4. It starts at 1, so BuyCoins buys Coins2 before
    /// any pack is chosen, and any value outside 0 to 4 makes BuyCoins do nothing.
    /// </summary>
    private int coins = 1;
    private int gems = 1;

    /// <summary>
    /// Needs the store to be ready, because prices come from ShopManager. Slots 0 to 4 of each
    /// array map to Coins1 to Coins5 or Gems1 to Gems5, so each array needs at least five entries.
    /// </summary>
    private void OnShopInit()
    {
        UpdateUI();

        string adNoteText = LocalizationManager.GetTranslation("shop/anypurchaseremovesads");
        // The {[NUMBER]} placeholder in the translated note becomes the Coins2 price, which is the
        // same text UpdateUI builds.
        adNoteText = adNoteText.Replace("{[NUMBER]}", ShopManager.Instance.GetProductPrice(IAPType.Coins2).ToString());
        adNote1.text = adNoteText;
        adNote2.text = adNoteText;

        coinAmounts[0].text = IAPConstData.GetAmount(IAPType.Coins1).ToString();
        coinAmounts[1].text = IAPConstData.GetAmount(IAPType.Coins2).ToString();
        coinAmounts[2].text = IAPConstData.GetAmount(IAPType.Coins3).ToString();
        coinAmounts[3].text = IAPConstData.GetAmount(IAPType.Coins4).ToString();
        coinAmounts[4].text = IAPConstData.GetAmount(IAPType.Coins5).ToString();

        coinPrices[0].text = ShopManager.Instance.GetProductPrice(IAPType.Coins1).ToString();
        coinPrices[1].text = ShopManager.Instance.GetProductPrice(IAPType.Coins2).ToString();
        coinPrices[2].text = ShopManager.Instance.GetProductPrice(IAPType.Coins3).ToString();
        coinPrices[3].text = ShopManager.Instance.GetProductPrice(IAPType.Coins4).ToString();
        coinPrices[4].text = ShopManager.Instance.GetProductPrice(IAPType.Coins5).ToString();

        gemAmounts[0].text = IAPConstData.GetAmount(IAPType.Gems1).ToString();
        gemAmounts[1].text = IAPConstData.GetAmount(IAPType.Gems2).ToString();
        gemAmounts[2].text = IAPConstData.GetAmount(IAPType.Gems3).ToString();
        gemAmounts[3].text = IAPConstData.GetAmount(IAPType.Gems4).ToString();
        gemAmounts[4].text = IAPConstData.GetAmount(IAPType.Gems5).ToString();

        gemPrices[0].text = ShopManager.Instance.GetProductPrice(IAPType.Gems1).ToString();
        gemPrices[1].text = ShopManager.Instance.GetProductPrice(IAPType.Gems2).ToString();
        gemPrices[2].text = ShopManager.Instance.GetProductPrice(IAPType.Gems3).ToString();
        gemPrices[3].text = ShopManager.Instance.GetProductPrice(IAPType.Gems4).ToString();
        gemPrices[4].text = ShopManager.Instance.GetProductPrice(IAPType.Gems5).ToString();
    }

    void OnEnable()
    {
        // Each handler added here is removed in OnDisable, so a disabled shop gets no callbacks
        // and no handler is added twice.
        ShopManager.onShopInit += OnShopInit;
        ConfigManager.onConfigLoaded += UpdateUI;
        GameManager.onUpdateUI += UpdateUI;
        // A shop shown after the store got ready has missed onShopInit.
        if (ShopManager.Instance.isInitialized)
            OnShopInit();
    }
    void OnDisable()
    {
        ShopManager.onShopInit -= OnShopInit;
        ConfigManager.onConfigLoaded -= UpdateUI;
        GameManager.onUpdateUI -= UpdateUI;
    }

    // Use this for initialization
    void Start ()
    {
		// Starting on the coin tab also runs UpdateUI through SelectCoinTab.
		SelectCoinTab ();
	}
	
	/// <summary>
	/// The chosen tab gets white text on a dark background, and the other two get grey text on a
	/// light background. SelectGemTab and SelectBoxesTab follow the same pattern.
	/// </summary>
	public void SelectCoinTab ()
    {
        UpdateUI();

        coinButtonText.color = new Color (1f, 1f, 1f);
		coinButtonBG.color = new Color (0.133333352f, 0.133333352f, 0.133333352f);

		gemButtonText.color = new Color (0.737254918f, 0.737254918f, 0.737254918f);
		gemButtonBG.color = new Color (0.933333337f, 0.933333337f, 0.933333337f);

        boxesButtonText.color = new Color(0.737254918f, 0.737254918f, 0.737254918f);
        boxesButtonBG.color = new Color(0.933333337f, 0.933333337f, 0.933333337f);

        coinTab.SetActive(true);
		gemTab.SetActive (false);
        boxesTab.SetActive(false);
    }

	public void SelectGemTab ()
    {
        UpdateUI();

        gemButtonText.color = new Color (1f, 1f, 1f);
		gemButtonBG.color = new Color (0.133333352f, 0.133333352f, 0.133333352f);

		coinButtonText.color = new Color (0.737254918f, 0.737254918f, 0.737254918f);
		coinButtonBG.color = new Color (0.933333337f, 0.933333337f, 0.933333337f);

        boxesButtonText.color = new Color(0.737254918f, 0.737254918f, 0.737254918f);
        boxesButtonBG.color = new Color(0.933333337f, 0.933333337f, 0.933333337f);

        coinTab.SetActive(false);
		gemTab.SetActive (true);
        boxesTab.SetActive(false);
    }

    public void SelectBoxesTab()
    {
        UpdateUI();

        boxesButtonText.color = new Color(1f, 1f, 1f);
        boxesButtonBG.color = new Color(0.133333352f, 0.133333352f, 0.133333352f);

        coinButtonText.color = new Color(0.737254918f, 0.737254918f, 0.737254918f);
        coinButtonBG.color = new Color(0.933333337f, 0.933333337f, 0.933333337f);

        gemButtonText.color = new Color(0.737254918f, 0.737254918f, 0.737254918f);
        gemButtonBG.color = new Color(0.933333337f, 0.933333337f, 0.933333337f);

        gemTab.SetActive(false);
        coinTab.SetActive(false);
        boxesTab.SetActive(true);
    }

	public void ShowVideo ()
    {
        // UpdateUI runs first, so a new day resets the count before the daily limit check below.
        UpdateUI();

        // Uses the same check that UpdateUI uses for the video indicator. For example, with a
        // daily maximum of 3, a count of 3 shows the alert and no video.
        if (GameManager.Instance.model.totalGemVideosWatched < ConfigManager.Instance.model.gemVideoDailyMax)
        {
            AdsManager.Instance.ShowRewardedVideo(AdVideoEventType.FreeGems);
        }
		else
        {
            new Alert(string.Empty, LocalizationManager.GetTranslation("shop/sorrydailylimit")).SetPositiveButton(LocalizationManager.GetTranslation("alert/ok"), () =>
            {
                //nothing
            }).Show();
        }
	}

    public void ShowOfferWall()
    {
        AdsManager.Instance.ShowOfferWall();
    }

	/// <summary>
	/// value must be a valid index into coinChecks. All check marks are hidden first, so only the
	/// chosen one stays visible.
	/// </summary>
	public void SelectCoinIAP(int value)
    {
		coins = value;
		foreach (GameObject go in coinChecks) {
			go.SetActive (false);
		}
		coinChecks [value].SetActive (true);
	}

	public void SelectGemIAP(int value)
    {
		gems = value;
		foreach (GameObject go in gemChecks) {
			go.SetActive (false);
		}
		gemChecks [value].SetActive (true);
	}

	/// <summary>
	/// Maps the stored index 0 to 4 to Coins1 to Coins5.
	/// </summary>
	public void BuyCoins()
    {
            if (coins == 0)
                ShopManager.Instance.BuyProductID(IAPType.Coins1);
            else if (coins == 1)
                ShopManager.Instance.BuyProductID(IAPType.Coins2);
            else if (coins == 2)
                ShopManager.Instance.BuyProductID(IAPType.Coins3);
            else if (coins == 3)
                ShopManager.Instance.BuyProductID(IAPType.Coins4);
            else if (coins == 4)
                ShopManager.Instance.BuyProductID(IAPType.Coins5);
    }

	public void BuyGems()
    {
			// Maps the stored index 0 to 4 to Gems1 to Gems5, and any other index buys nothing.
			if (gems == 0)
                ShopManager.Instance.BuyProductID(IAPType.Gems1);
            else if (gems == 1)
                ShopManager.Instance.BuyProductID(IAPType.Gems2);
            else if (gems == 2)
                ShopManager.Instance.BuyProductID(IAPType.Gems3);
            else if (gems == 3)
                ShopManager.Instance.BuyProductID(IAPType.Gems4);
            else if (gems == 4)
                ShopManager.Instance.BuyProductID(IAPType.Gems5);
	}

    /// <summary>
    /// Box numbers 1 to 3 map to Box1 to Box3, and any other number falls back to Box1.
    /// </summary>
    public void BuyBox(int box)
    {
        BoxIAPType bType;
        switch (box)
        {
            case 1:
                bType = BoxIAPType.Box1;
                break;
            case 2:
                bType = BoxIAPType.Box2;
                break;
            case 3:
                bType = BoxIAPType.Box3;
                break;
            default:
                bType = BoxIAPType.Box1;
                break;
        }
        ShopManager.Instance.BuyBox(bType);
    }

    public void UpdateUI()
    {
        // When IsFutureOf reports today's date as after the date of the last gem video, the daily
        // count goes back to 0 and is saved. For example, a count of 5 from yesterday becomes 0
        // today.
        if (DateTime.Now.Date.IsFutureOf(GameManager.Instance.model.lastGemVideoWatched.Date))
        {
            GameManager.Instance.model.totalGemVideosWatched = 0;
            GameManager.Instance.Save();
        }

        string adNoteText = LocalizationManager.GetTranslation("shop/anypurchaseremovesads");
        adNoteText = adNoteText.Replace("{[NUMBER]}", ShopManager.Instance.GetProductPrice(IAPType.Coins2).ToString());
        adNote1.text = adNoteText;
        adNote2.text = adNoteText;

        videoReward.text = ConfigManager.Instance.model.gemVideoReward.ToString();
        // The indicator is shown only while videos remain for today.
        if (GameManager.Instance.model.totalGemVideosWatched < ConfigManager.Instance.model.gemVideoDailyMax)
            videoIndicator.SetActive(true);
        else
            videoIndicator.SetActive(false);
    }
}
