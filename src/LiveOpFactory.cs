using System.Collections.Generic;

/// <summary>
/// Maps each event type to a constructor from a Model, using one table for plain events and one for
/// cumulative events. Create uses the Dictionary indexer, so a type with no entry throws
/// KeyNotFoundException. For example, Types.Cumulative has no entry in the plain table and None has
/// none in the cumulative table, so both of those throw.
/// </summary>
public static class LiveOpFactory
{
    #region Members

    private static readonly Dictionary<LiveOp.Types, System.Func<LiveOp.Model, LiveOp>> liveOps = new Dictionary<LiveOp.Types, System.Func<LiveOp.Model, LiveOp>>()
    {
        { LiveOp.Types.CoinBonus, (LiveOp.Model m) => { return new LiveOp_CoinBonus(m); } },
        { LiveOp.Types.IAPBonus, (LiveOp.Model m) => { return new LiveOp_IAPBonus(m); } },
        { LiveOp.Types.BlingBoxBonus, (LiveOp.Model m) => { return new LiveOp_BlingBoxBonus(m); } },
        { LiveOp.Types.BaseSale, (LiveOp.Model m) => { return new LiveOp_BaseSale(m); } },
        { LiveOp.Types.BlingBoxSale, (LiveOp.Model m) => { return new LiveOp_BlingBoxSale(m); } }
    };

    /// <summary>
    /// Score is the only cumulative type that has an entry.
    /// </summary>
    private static readonly Dictionary<LiveOpCumulative.Types, System.Func<LiveOp.Model, LiveOpCumulative>> cumulativeLiveOps = new Dictionary<LiveOpCumulative.Types, System.Func<LiveOp.Model, LiveOpCumulative>>()
    {
        { LiveOpCumulative.Types.Score, (LiveOp.Model m) => { return new LiveOpCumulative_Score(m); } }
    };

    #endregion

    public static LiveOp Create(LiveOp.Types type, LiveOp.Model model)
    {
        return liveOps[type](model);
    }

    public static LiveOpCumulative Create(LiveOpCumulative.Types type, LiveOp.Model model)
    {
        return cumulativeLiveOps[type](model);
    }
}
