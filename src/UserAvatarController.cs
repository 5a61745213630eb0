/// <summary>
/// Gives static access to the player's avatar look: a color, a skin, a base and one bling per
/// location, all loaded lazily. Each color, skin or base setter writes the model, saves and fires
/// onSkinUpdate. SetBling fires the handler for its location through blingActions. Randomize writes
/// every field directly and then fires only onRandomizeUpdate. A default skin and the arrow use the
/// color plus 0.1 on each channel, a default base uses the color unchanged, and any other skin or
/// base is drawn in white.
/// </summary>
public static class UserAvatarController
{
    private static UserAvatarModel _model;

    public static System.Action onSkinUpdate = () => { };
    public static System.Action onTopBlingUpdate = () => { };
    public static System.Action onMiddleBlingUpdate = () => { };
    public static System.Action onBottomBlingUpdate = () => { };
    public static System.Action onRandomizeUpdate = () => { };

    /// <summary>
    /// The lambdas read the static fields when they are called, so handlers assigned later are
    /// still invoked.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<BlingType.Location, System.Action> blingActions = new System.Collections.Generic.Dictionary<BlingType.Location, System.Action>
    {
        { BlingType.Location.Top, () => onTopBlingUpdate() },
        { BlingType.Location.Middle, () => onMiddleBlingUpdate() },
        { BlingType.Location.Bottom, () => onBottomBlingUpdate() }
    };

    private static UserAvatarModel model
    {
        get
        {
            if (_model == null)
                _model = UserAvatarModel.Load(new BlingConverter());
            return _model;
        }
    }

    public static void Save()
    {
        // Nothing is saved until the model has been loaded.
        if (_model != null)
            _model.Save();
    }

    public static ColorType colorType
    {
        get
        {
            return model.colorType;
        }
        set
        {
            model.colorType = value;
            Save();
            onSkinUpdate();
        }
    }
    public static UnityEngine.Color color
    {
        get
        {
            return ColorDataConst.Color(colorType);
        }
    }

    public static string skinName
    {
        get
        {
            return model.skinName;
        }
        set
        {
            model.skinName = value;
            Save();
            onSkinUpdate();
        }
    }
    public static UnityEngine.Color skinStrokeColor
    {
        get
        {
            return color;
        }
    }
    public static UnityEngine.Color skinColor
    {
        get
        {
            return SkinColor(skinName);
        }
    }
    public static UnityEngine.Color SkinColor(string aSkinName)
    {
        // Unity adds colors per channel without clamping; for example, (0.2, 0.4, 0.8, 1) plus the
        // offset gives (0.3, 0.5, 0.9, 2).
        return aSkinName.Equals(SpriteManager.DEFAULT_SKIN_NAME) ? color + new UnityEngine.Color(0.1f, 0.1f, 0.1f, 1) : UnityEngine.Color.white;
    }
    public static UnityEngine.Sprite skinSprite
    {
        get
        {
            return skinName.SkinSprite(true);
        }
    }
    public static UnityEngine.Color arrowColor
    {
        get
        {
            return color + new UnityEngine.Color(0.1f, 0.1f, 0.1f, 1);
        }
    }

    public static string baseName
    {
        get
        {
            return model.baseName;
        }
        set
        {
            model.baseName = value;
            Save();
            onSkinUpdate();
        }
    }
    public static UnityEngine.Color baseColor
    {
        get
        {
            return BaseColor(baseName);
        }
    }
    public static UnityEngine.Color BaseColor(string aBaseName)
    {
        return aBaseName.Equals(SpriteManager.DEFAULT_BASE_NAME) ? color : UnityEngine.Color.white;
    }
    public static UnityEngine.Sprite baseSprite
    {
        get
        {
            return baseName.BaseSprite(true);
        }
    }

    public static void SetBling(BlingType.Location location, Bling bling)
    {
        // The indexer adds the location if it is missing or overwrites it if present; null clears
        // the slot.
        model.blings[location] = bling;
        Save();
        // A location without an entry in blingActions throws KeyNotFoundException here, after the
        // model has already been saved.
        blingActions[location]();
    }
    public static Bling GetBling(BlingType.Location location)
    {
        return model.blings.ValueAtOrDefault(location);
    }
    public static Bling topBling
    {
        get
        {
            return model.blings.ValueAtOrDefault(BlingType.Location.Top);
        }
    }
    public static Bling middleBling
    {
        get
        {
            return model.blings.ValueAtOrDefault(BlingType.Location.Middle);
        }
    }
    public static Bling bottomBling
    {
        get
        {
            return model.blings.ValueAtOrDefault(BlingType.Location.Bottom);
        }
    }

    private static void OnRandomizeUpdate()
    {
        onRandomizeUpdate();
    }

    public static void Randomize()
    {
        // The fields are set directly instead of through the setters, so onSkinUpdate and the
        // per-location bling handlers do not fire.
        model.colorType = Utility.RandomEnum<PlayerColorType>().ToColorType();
        model.skinName = Singleton<SpriteManager>.Instance.GetRandomSkinName("xxxignorexxx", 0.65f);
        model.baseName = InventoryController.RandomBase();

        // Every value of the Location enum gets a random bling.
        foreach (var location in Utility.EnumEnumerable<BlingType.Location>())
            model.blings[location] = InventoryController.RandomBling(location);

        Save();

        OnRandomizeUpdate();
    }
}
