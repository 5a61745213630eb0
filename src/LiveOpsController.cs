/// <summary>
/// Gives static access to the current live events. The stored model loads lazily on the first read.
/// UpdateModel replaces the cache only when the string parses, then stamps the update time and
/// saves. IsTired reports whether the data is missing a timestamp or is more than 24 hours old.
/// Each event accessor looks up its type and casts it with "as", so both a missing entry and an
/// entry of another subclass read as null. Each isActive property turns that null into false.
/// </summary>
public static class LiveOpsController
{
    private static LiveOpsModel _model;
    private static LiveOpsModel model
    {
        get
        {
            if (_model == null)
                _model = LiveOpsModel.Load(new LiveOpConverter());
            return _model;
        }
    }

    public static void UpdateModel(string modelString)
    {
        LiveOpsModel parsedModel;
        // On a failed parse the cached and saved model stay as they were.
        if (modelString.TryDeserializeObject(out parsedModel, new LiveOpConverter()))
        {
            // Replacing the cache lets later reads see the new events without reloading them.
            _model = parsedModel;
            _model.Updated();
            _model.Save();
        }
    }

    public static bool IsTired()
    {
        // A model that has never been updated counts as stale.
        if (!model.updatedAt.HasValue)
            return true;

        // For example, an update at 08:00 UTC becomes stale just after 08:00 UTC the next day,
        // because the comparison is strict.
        return System.DateTime.UtcNow > model.updatedAt.Value.AddHours(24.0);
    }

    /// <summary>
    /// A type with no entry reads as null, so its event is not active.
    /// </summary>
    public static LiveOp_CoinBonus coinBonus { get { return model.liveOps.ValueAtOrDefault(LiveOp.Types.CoinBonus) as LiveOp_CoinBonus; } }
    public static bool isCoinBonusActive
    {
        get
        {
            if (coinBonus == null)
                return false;
            return coinBonus.isActive;
        }
    }

    public static LiveOp_IAPBonus iapBonus { get { return model.liveOps.ValueAtOrDefault(LiveOp.Types.IAPBonus) as LiveOp_IAPBonus; } }
    public static bool isIAPBonusActive
    {
        get
        {
            if (iapBonus == null)
                return false;
            return iapBonus.isActive;
        }
    }

    public static LiveOp_BlingBoxBonus blingBoxBonus { get { return model.liveOps.ValueAtOrDefault(LiveOp.Types.BlingBoxBonus) as LiveOp_BlingBoxBonus; } }
    public static bool isBlingBoxBonusActive
    {
        get
        {
            if (blingBoxBonus == null)
                return false;
            return blingBoxBonus.isActive;
        }
    }

    public static LiveOp_BaseSale baseSale { get { return model.liveOps.ValueAtOrDefault(LiveOp.Types.BaseSale) as LiveOp_BaseSale; } }
    public static bool isBaseSaleActive
    {
        get
        {
            if (baseSale == null)
                return false;
            return baseSale.isActive;
        }
    }

    public static LiveOp_BlingBoxSale blingBoxSale { get { return model.liveOps.ValueAtOrDefault(LiveOp.Types.BlingBoxSale) as LiveOp_BlingBoxSale; } }
    public static bool isBlingBoxSaleActive
    {
        get
        {
            if (blingBoxSale == null)
                return false;
            return blingBoxSale.isActive;
        }
    }
}
