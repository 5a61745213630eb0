/*
 * Builds and runs the avatar customization screen: Load fills the skin, base and per-location
 * bling lists from Resources sprites, data constants and the inventory, then selects the choices
 * saved in UserAvatarController and opens the first tab. Each Select method toggles list items,
 * logs analytics, writes the choice back to UserAvatarController and can start a teaser render
 * through the avatar camera. The private dictionaries map names or Bling objects to their spawned
 * list items; Unload destroys the children and empties them, so Load must run on empty lists,
 * since Dictionary.Add throws on duplicate keys. A randomize event from UserAvatarController
 * replays every selection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Analytics.Experimental;

public class CustomizationController : MonoBehaviour
{
	// Tabs
	public Image skinTabBG;
	public Image skinTabIcon;
	public GameObject skinTab;

	public Image baseTabBG;
	public Image baseTabIcon;
	public GameObject baseTab;

	public Image topTabBG;
	public Image topTabCircle;
	public Image topTabIcon;
	public GameObject topTab;

	public Image midTabBG;
	public Image midTabCircle;
	public Image midTabIcon;
	public GameObject midTab;

	public Image botTabBG;
	public Image botTabCircle;
	public Image botTabIcon;
	public GameObject botTab;

	// Colors
	public Image skinCheckmark;

	// Skins
	public GameObject skinRoot;
	/// <summary>
	/// Indexed by ColorType: SetupSwatches paints swatch i with the color for (ColorType)i, so the
	/// array order must follow the enum; null entries are skipped.
	/// </summary>
	public Image[] swatches;
	public GameObject skinPrefab;
	public string currentSkinName;
	/// <summary>
	/// Keyed by skin name; filled by LoadSkins and emptied by UnloadSkins.
	/// </summary>
	private Dictionary<string, SkinListItem> skins = new Dictionary<string, SkinListItem>();

	// Bases
	public GameObject baseRoot;
	public GameObject basePrefab;
	public Image currentBase;
	public string currentBaseName;
	private Dictionary<string, BaseListItem> bases = new Dictionary<string, BaseListItem>();

	// Bling
	public GameObject blingTopRoot;
	public GameObject blingMiddleRoot;
	public GameObject blingBottomRoot;
	public GameObject blingPrefab;
	public GameObject blingDefaultPrefab;
	/// <summary>
	/// Holds one "no bling" item per location; it is added by LoadBling and removed by each
	/// location's unload, and SelectBling and ResetBlingSelect index it directly, so they need
	/// LoadBling to have run first.
	/// </summary>
	private Dictionary<BlingType.Location, BlingDefaultItem> defaultBling = new Dictionary<BlingType.Location, BlingDefaultItem>();
	/// <summary>
	/// All three locations start at null, which stands for the default item being selected.
	/// </summary>
	private Dictionary<BlingType.Location, Bling> currentBling = new Dictionary<BlingType.Location, Bling> { { BlingType.Location.Top, null }, { BlingType.Location.Middle, null }, { BlingType.Location.Bottom, null } };
	/// <summary>
	/// Maps each owned Bling at a location to its list item; the three inner dictionaries are
	/// created once and only cleared afterwards.
	/// </summary>
	private Dictionary<BlingType.Location, Dictionary<Bling, BlingListItem>> bling = new Dictionary<BlingType.Location, Dictionary<Bling, BlingListItem>> { { BlingType.Location.Top, new Dictionary<Bling, BlingListItem>() }, { BlingType.Location.Middle, new Dictionary<Bling, BlingListItem>() }, { BlingType.Location.Bottom, new Dictionary<Bling, BlingListItem>() } };

	// Other
	public AvatarCameraController avatarCameraController;
	public TeaserController littleTeaser;
	public TeaserController bigTeaser;

	/// <summary>
	/// Swatch colors and the checkmark position are set here once; OnRandomizeUpdate repeats this
	/// after a random color change.
	/// </summary>
	private void Start()
	{
		SetupSwatches();
	}

    /// <summary>
    /// Order matters: each Select call needs its list loaded first, and ChangeColor needs the
    /// default base item that LoadBases creates. showTeaser is false here, so restoring saved
    /// choices renders no teaser.
    /// </summary>
    public void Load()
    {
        LoadSkins();
        SelectSkin(UserAvatarController.skinName, false);

        LoadBases();
        SelectBase(UserAvatarController.baseName);

        LoadBling();
        SelectBling(UserAvatarController.topBling, BlingType.Location.Top, false);
        SelectBling(UserAvatarController.middleBling, BlingType.Location.Middle, false);
        SelectBling(UserAvatarController.bottomBling, BlingType.Location.Bottom, false);

        ChangeColor(UserAvatarController.colorType);

        SelectTab(0);
    }

    public void Unload()
    {
        UnloadSkins();
        UnloadBases();
        UnloadTopBling();
        UnloadMiddleBling();
        UnloadBottomBling();
    }

    private void UnloadSkins()
    {
        // Destroy takes effect at the end of the frame, so the children linger briefly, while the
        // dictionary is cleared at once and stops finding them.
        foreach (Transform child in skinRoot.transform)
            Destroy(child.gameObject);

        skins.Clear();
    }

    private void UnloadBases()
    {
        foreach (Transform child in baseRoot.transform)
            Destroy(child.gameObject);

        bases.Clear();
    }

    private void UnloadTopBling()
    {
        foreach (Transform child in blingTopRoot.transform)
            Destroy(child.gameObject);

        bling[BlingType.Location.Top].Clear();
        // Removing the default entry lets the next LoadBling add it again without a duplicate-key
        // exception.
        defaultBling.Remove(BlingType.Location.Top);
    }

    private void UnloadMiddleBling()
    {
        foreach (Transform child in blingMiddleRoot.transform)
            Destroy(child.gameObject);
        
        bling[BlingType.Location.Middle].Clear();
        defaultBling.Remove(BlingType.Location.Middle);
    }

    private void UnloadBottomBling()
    {
        foreach (Transform child in blingBottomRoot.transform)
            Destroy(child.gameObject);
        
        bling[BlingType.Location.Bottom].Clear();
        defaultBling.Remove(BlingType.Location.Bottom);
    }

	/// <summary>
	/// Every tab is first reset to the grey inactive colors and hidden, then the chosen one is
	/// highlighted and shown: 0 skin, 1 base, 2 top, 3 middle, 4 bottom, and any other index falls
	/// back to the skin tab.
	/// </summary>
	public void SelectTab(int tab)
	{
		skinTabIcon.color = new Color(0.7372549f, 0.7372549f, 0.7372549f);
		skinTabBG.color = new Color(0.9333334f, 0.9333334f, 0.9333334f);
		baseTabIcon.color = new Color(0.7372549f, 0.7372549f, 0.7372549f);
		baseTabBG.color = new Color(0.9333334f, 0.9333334f, 0.9333334f);
		topTabIcon.color = new Color(0.7372549f, 0.7372549f, 0.7372549f);
		topTabCircle.color = new Color(0.8235294f, 0.8235294f, 0.8235294f);
		topTabBG.color = new Color(0.9333334f, 0.9333334f, 0.9333334f);
		midTabIcon.color = new Color(0.7372549f, 0.7372549f, 0.7372549f);
		midTabCircle.color = new Color(0.8235294f, 0.8235294f, 0.8235294f);
		midTabBG.color = new Color(0.9333334f, 0.9333334f, 0.9333334f);
		botTabIcon.color = new Color(0.7372549f, 0.7372549f, 0.7372549f);
		botTabCircle.color = new Color(0.8235294f, 0.8235294f, 0.8235294f);
		botTabBG.color = new Color(0.9333334f, 0.9333334f, 0.9333334f);

        skinTab.SetActive(false);
        baseTab.SetActive(false);
        topTab.SetActive (false);
		midTab.SetActive (false);
		botTab.SetActive (false);
        
		switch (tab) {
		case 0:
			skinTabIcon.color = new Color (1f, 1f, 1f);
			skinTabBG.color = new Color (0.1333333f, 0.1333333f, 0.1333333f);
			skinTab.SetActive (true);
			break;
		case 1:
			baseTabIcon.color = new Color (1f, 1f, 1f);
			baseTabBG.color = new Color (0.1333333f, 0.1333333f, 0.1333333f);
			baseTab.SetActive (true);
			break;
		case 2:
			topTabIcon.color = new Color (1f, 1f, 1f);
			topTabCircle.color = new Color (0.5019608f, 0.5019608f, 0.5019608f);
			topTabBG.color = new Color (0.1333333f, 0.1333333f, 0.1333333f);
			topTab.SetActive (true);
			break;
		case 3:
			midTabIcon.color = new Color (1f, 1f, 1f);
			midTabCircle.color = new Color (0.5019608f, 0.5019608f, 0.5019608f);
			midTabBG.color = new Color (0.1333333f, 0.1333333f, 0.1333333f);
			midTab.SetActive (true);
			break;
		case 4:
			botTabIcon.color = new Color (1f, 1f, 1f);
			botTabCircle.color = new Color (0.5019608f, 0.5019608f, 0.5019608f);
			botTabBG.color = new Color (0.1333333f, 0.1333333f, 0.1333333f);
			botTab.SetActive (true);
			break;
        default:
            skinTabIcon.color = new Color(1f, 1f, 1f);
            skinTabBG.color = new Color(0.1333333f, 0.1333333f, 0.1333333f);
            skinTab.SetActive(true);
            break;
		}
	}

	/// <summary>
	/// Reads the ColorType from the clicked image's ImageColorType component, applies it and moves
	/// the checkmark onto that image.
	/// </summary>
	public void ChangeColor(Image colorImage)
	{
		ChangeColor (colorImage.gameObject.GetComponent<ImageColorType> ().color);
		skinCheckmark.transform.position = colorImage.gameObject.transform.position;
    }
    
	/// <summary>
	/// Stores the color in UserAvatarController first, so the skin items and base preview recolor
	/// from it; only the default base item is refreshed, and it must already be loaded or the bases
	/// indexer throws.
	/// </summary>
	public void ChangeColor(ColorType color)
    {
		UserAvatarController.colorType = color;

		// skins
		foreach (SkinListItem skin in skins.Values)
            skin.UpdateColor();

        // base
        bases[SpriteManager.DEFAULT_BASE_NAME].UpdateColor();
        UpdateCurrentBase();
    }

    private void SetupSwatches()
    {
        // Example: swatch 2 gets ColorForType((ColorType)2), but the checkmark is placed by
        // comparing the swatch's own ImageColorType component with the saved color, not by its
        // index.
        for(int i=0; i<swatches.Length; i++)
        {
            if(swatches[i])
            {
				swatches [i].color = ColorDataConst.ColorForType ((ColorType)i);

				ColorType swatchType = swatches [i].gameObject.GetComponent<ImageColorType> ().color;

				if (swatchType == UserAvatarController.colorType) {
					skinCheckmark.transform.position = swatches [i].gameObject.transform.position;
				}

            }
		}
    }

    /// <summary>
    /// Only skins listed in SkinDataConst.data that also have a same-named sprite under
    /// Resources/Skins get an item, in data order; a missing sprite is logged and skipped.
    /// </summary>
    private void LoadSkins()
    {
        Dictionary<string, Sprite> _skins = new Dictionary<string, Sprite>();

        // Read skins
        object[] loaded = Resources.LoadAll("Skins", typeof(Sprite));
        foreach (Object item in loaded)
        {
            Sprite skin = item as Sprite;
            // Add throws if two loaded sprites share a name.
            _skins.Add(skin.name, skin);
        }
        
        // Build skin list
        foreach (SkinData skin in SkinDataConst.data)
        {
            // make sure skin data exists
            if(_skins.ContainsKey(skin.name) == true)
            {
                GameObject newSkin = Object.Instantiate(skinPrefab);
                newSkin.name = skin.name;

                SkinListItem skinItem = newSkin.GetComponent<SkinListItem>();
                // Without a SkinListItem component the object is still parented under skinRoot,
                // but it is not registered in skins and cannot be selected.
                if (skinItem)
                {
                    skinItem.skinName = skin.name;
					skinItem.skinBG.sprite = _skins.ValueAtOrDefault(skin.name);
                    skinItem.customizationController = this;
                    skinItem.category = skin.category;
                    skinItem.isNew = skin.isNew;

					skins.Add(skin.name, skinItem);
                }

                newSkin.transform.SetParent(skinRoot.transform);
                newSkin.transform.localScale = Vector3.one;

            }
            else
            {
                CustomDebug.LogWarning("Skipping \"" + skin.name + "\". Skin image does not exist.");
            }
        }
    }

	/// <summary>
	/// An unknown name falls back to the default skin, which must be loaded or the toggle indexer
	/// throws; showTeaser decides whether a teaser render follows.
	/// </summary>
	public void SelectSkin(string name, bool showTeaser = true)
	{
		// Picking a non-default skin other than the saved one can open the rating dialog instead; in
		// that case the selection is abandoned and nothing changes.
		if (!name.Equals(SpriteManager.DEFAULT_SKIN_NAME) && !name.Equals(UserAvatarController.skinName) && Singleton<ConfigManager>.Instance.isLoaded && Singleton<ConfigManager>.Instance.model.showSkinRatingDialog && !Singleton<GameManager>.Instance.model.didShowRatingPopup)
		{
			AnalyticsManager.LogEvent("ClickedLockedSkins");
			Singleton<RatingManager>.Instance.ShowSkinRatingDialog();
			return;
		}

		currentSkinName = name;

		// The logged name is the requested one, taken before any fallback to the default.
		AnalyticsManager.LogEvent ("SelectSkin", new Dictionary<string, string> {{ "Name", name }});
		AnalyticsManager.LogGAEvent("SelectSkin");

        // Every item is switched off first, so exactly one ends up toggled on.
        foreach (SkinListItem skin in skins.Values)
            skin.Toggle(false);
        
        if(skins.ContainsKey(currentSkinName) == false)
			currentSkinName = SpriteManager.DEFAULT_SKIN_NAME;
        
        skins[currentSkinName].Toggle(true);
        UserAvatarController.skinName = currentSkinName;
        
        if (showTeaser) {
            ShowTeaserAvatar();
        }
    }

    /// <summary>
    /// Follows the same match-and-skip rule as LoadSkins, using Resources/Bases and
    /// BaseDataConst.data, and also gives each item its lock state from the inventory and its
    /// price.
    /// </summary>
    private void LoadBases()
    {
        Dictionary<string, Sprite> _bases = new Dictionary<string, Sprite>();
        // Read bases
        object[] loaded = Resources.LoadAll("Bases", typeof(Sprite));
        foreach (Object item in loaded)
        {
            Sprite _base = item as Sprite;
            _bases.Add(_base.name, _base);
        }

        foreach (BaseData b in BaseDataConst.data)
        {
            // make sure base data exists
            if (_bases.ContainsKey(b.name))
            {
                GameObject newBaseGO = Object.Instantiate(basePrefab);
                newBaseGO.name = b.name;

                BaseListItem baseItem = newBaseGO.GetComponent<BaseListItem>();
                if (baseItem)
                {
                    baseItem.baseName = b.name;
                    baseItem.baseBG.sprite = _bases.ValueAtOrDefault(b.name);
                    baseItem.customizationController = this;
                    baseItem.category = b.category;
                    baseItem.isNew = b.isNew;
                    baseItem.isUnlocked = InventoryController.ContainsBase(b.name);
                    baseItem.basePrice = b.price;

                    bases.Add(b.name, baseItem);
                }

                newBaseGO.transform.SetParent(baseRoot.transform);
                newBaseGO.transform.localScale = Vector3.one;
            }
            else
            {
                CustomDebug.LogWarning("Skipping \"" + b.name + "\". Base image does not exist.");
            }
        }
    }

    /// <summary>
    /// Unlike SelectSkin, there is no rating gate and no teaser; an unknown name falls back to
    /// DEFAULT_BASE_NAME, and the preview image is refreshed at the end.
    /// </summary>
    public void SelectBase(string name)
    {
        currentBaseName = name;

        AnalyticsManager.LogEvent("SelectBase", new Dictionary<string, string> { { "Name", name } });
        AnalyticsManager.LogGAEvent("SelectBase");

        foreach (BaseListItem b in bases.Values)
            b.Toggle(false);

        if (bases.ContainsKey(currentBaseName) == false)
            currentBaseName = SpriteManager.DEFAULT_BASE_NAME;

        bases[currentBaseName].Toggle(true);
        // The log line shows the requested name, even when the default was chosen.
        CustomDebug.Log("SelectBase: " + name);

        UserAvatarController.baseName = currentBaseName;
        UpdateCurrentBase();
    }

    /// <summary>
    /// Any location other than Top or Middle maps to the bottom root.
    /// </summary>
    private GameObject GetBlingRoot(BlingType.Location location)
    {
        switch (location)
        {
            case BlingType.Location.Top:
                return blingTopRoot;
            case BlingType.Location.Middle:
                return blingMiddleRoot;
            default:
                return blingBottomRoot;

        }
    }

    /// <summary>
    /// Groups the inventory's blings by location, and Add throws if one Bling appears twice at a
    /// location; then each location gets a default item followed by its blings, highest rarity
    /// value first.
    /// </summary>
    private void LoadBling()
    {
        // get list of blings sorted by location
        Dictionary<BlingType.Location, Dictionary<Bling, Sprite>> _loadedBling = new Dictionary<BlingType.Location, Dictionary<Bling, Sprite>>
        {
            { BlingType.Location.Top, new Dictionary<Bling, Sprite>() },
            { BlingType.Location.Middle, new Dictionary<Bling, Sprite>() },
            { BlingType.Location.Bottom, new Dictionary<Bling, Sprite>() }
        };

        // Read blings
        foreach (Bling b in InventoryController.blings)
            _loadedBling[b.type.location].Add(b, SpriteManager.Instance.GetBlingSprite(b.type.spriteName));

        // All three keys are visited even when a location owns no bling, so every location gets a
        // default item.
        foreach (BlingType.Location location in _loadedBling.Keys)
        {
            // default item
            GameObject newBlingDefaultGO = Object.Instantiate(blingDefaultPrefab);

            BlingDefaultItem item = newBlingDefaultGO.GetComponent<BlingDefaultItem>();
            if (item)
            {
                item.customizationController = this;
                item.location = location;

                newBlingDefaultGO.transform.SetParent(GetBlingRoot(location).transform);
                newBlingDefaultGO.transform.localScale = Vector3.one;

                defaultBling.Add(location, item);
            }

            // bling items
            var sortedBlings = _loadedBling[location].OrderBy(x => x.Key.type.rarity)
                                        .Select(x => x.Key)
                                        .Reverse();
            
            // OrderBy is stable and Reverse flips the whole sequence; example: inventory A, B, C
            // with rarity values 0, 2, 0 sorts to A, C, B and is shown as B, C, A.
            foreach (Bling b in sortedBlings)
            {
                GameObject newBlingGO = Object.Instantiate(blingPrefab);
                newBlingGO.name = b.type.spriteName;

                BlingListItem blingItem = newBlingGO.GetComponent<BlingListItem>();
                if (blingItem)
                {
                    blingItem.bling = b;

                    // The list sprite is loaded from Resources/Bling by spriteName and tinted with
                    // the bling's own color type.
                    Sprite blingSprite = Resources.Load("Bling/" + b.type.spriteName, typeof(Sprite)) as Sprite;
                    blingItem.blingBG.sprite = blingSprite;
                    blingItem.blingBG.color = ColorDataConst.ColorForType(b.colorType);
                    blingItem.customizationController = this;

                    newBlingGO.transform.SetParent(GetBlingRoot(location).transform);
                    newBlingGO.transform.localScale = Vector3.one;

                    bling[location].Add(b, blingItem);
                }
            }
        }
    }

    /// <summary>
    /// Clears every toggle at this location, then switches on exactly one: the bling's own item if
    /// it is in this location's list, otherwise the default.
    /// </summary>
    public void SelectBling(Bling blingLook, BlingType.Location location, bool showTeaser = true)
    {
        ResetBlingSelect(location);

        // Assigned before the ownership check and overwritten with null below when the bling is
        // not in the list.
        currentBling[location] = blingLook;

        // A null or non-owned bling selects the default, and the default is what UserAvatarController
        // records.
        if (blingLook == null || bling[location].ContainsKey(blingLook) == false) {

            currentBling[location] = null;
            defaultBling[location].Toggle(true);
            AnalyticsManager.LogEvent ("SelectBling", new Dictionary<string, string> { { "Name", "Default, " + location } });
			AnalyticsManager.LogGAEvent("SelectBling");

        } else {
            bling[location][blingLook].Toggle(true);
            // The owned case logs Bling.ToString(), while the default case logs "Default, "
            // followed by the location.
            AnalyticsManager.LogEvent ("SelectBling", new Dictionary<string, string> { { "Name", blingLook.ToString () } });
			AnalyticsManager.LogGAEvent("SelectBling");
        }

        UserAvatarController.SetBling(location, currentBling[location]);

        if(showTeaser)
            ShowTeaserAvatar();
    }

    private void UpdateCurrentBase()
    {
        // get base sprite and color
		currentBase.color = UserAvatarController.baseColor;
		currentBase.sprite = UserAvatarController.baseSprite;
    }

    /// <summary>
    /// The defaultBling indexer throws for a location that has no default item, so LoadBling must
    /// have run.
    /// </summary>
    private void ResetBlingSelect(BlingType.Location location)
    {
        defaultBling[location].Toggle(false);

        foreach (BlingListItem b in bling[location].Values)
            b.Toggle(false);
    }
    
    /// <summary>
    /// SendTexture runs as a coroutine on this component, and the little teaser is shown from its
    /// callback; deactivating this object stops the coroutine.
    /// </summary>
    public void ShowTeaserAvatar()
    {
        StartCoroutine(avatarCameraController.SendTexture(() =>
        {
            littleTeaser.ShowTeaserOnChange ();
        }));
    }

    /// <summary>
    /// Uses the same render step as the teaser, but its callback shows the big teaser, reports an
    /// image share to Unity Analytics and starts the share.
    /// </summary>
    public void ShareAvatar()
    {
        StartCoroutine(avatarCameraController.SendTexture(() =>
        {
            bigTeaser.ShowTeaserForAvatar();

            AnalyticsEvent.SocialShare(ShareType.Image);
			Singleton<ShareManager>.Instance.ShareAvatar();
        }));
    }

    /// <summary>
    /// Only asks UserAvatarController to randomize; the screen is updated through OnRandomizeUpdate
    /// when that event fires.
    /// </summary>
    public void Randomize()
    {
        UserAvatarController.Randomize();
    }

    // Events
    void OnEnable()
    {
        // Subscribed only while enabled, and removed in OnDisable so the static event holds no
        // disabled controller.
        UserAvatarController.onRandomizeUpdate += OnRandomizeUpdate;
    }

    void OnDisable()
    {
        UserAvatarController.onRandomizeUpdate -= OnRandomizeUpdate;
    }

    /// <summary>
    /// Unlike Load, these selections pass showTeaser true, so the skin and three bling selections
    /// each start a teaser render; the skin rating gate never triggers because the name equals the
    /// saved skin name.
    /// </summary>
    private void OnRandomizeUpdate()
    {
        // SetupSwatches runs first to move the checkmark to the new color's swatch.
        SetupSwatches();
        ChangeColor(UserAvatarController.colorType);

        SelectSkin(UserAvatarController.skinName);
        SelectBase(UserAvatarController.baseName);
        SelectBling(UserAvatarController.topBling, BlingType.Location.Top);
        SelectBling(UserAvatarController.middleBling, BlingType.Location.Middle);
        SelectBling(UserAvatarController.bottomBling, BlingType.Location.Bottom);
    }
    
}
