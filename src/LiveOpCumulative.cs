/*
 * Describes events that track a running count toward a goal. All of them report
 * LiveOp.Types.Cumulative and are told apart by a second enum. The Score variant keeps its goal in
 * intValue and sets floatValue to 0.
 */
using Newtonsoft.Json;
using System;

public abstract class LiveOpCumulative : LiveOp
{
    #region Enums/Structs/Subclasses

    public enum Types
    {
        /// <summary>
        /// The converter treats None as meaning that the event is not cumulative.
        /// </summary>
        None,
        Score,
        Blocks,
        Kills,
        PlayTime,
        GamesCompleted
    }

    #endregion

    #region Constructor

    public LiveOpCumulative(DateTime startAt, int duration, float floatValue, int intValue) : base(startAt, duration, floatValue, intValue)
    {
    }

    public LiveOpCumulative(Model model) : base(model)
    {
    }

    #endregion

    #region Properties

    public override LiveOp.Types type { get { return LiveOp.Types.Cumulative; } }

    /// <summary>
    /// This tag is serialized as a string; the converter reads it under the name "cumulativeType".
    /// </summary>
    [JsonConverter(typeof(LiveOpCumulativeTypesConverter))]
    abstract public Types cumulativeType { get; }

    #endregion
}

public class LiveOpCumulative_Score : LiveOpCumulative
{
    public LiveOpCumulative_Score(DateTime startAt, int duration, int intValue) : base(startAt, duration, 0, intValue)
    {
    }

    public LiveOpCumulative_Score(Model model) : base(model)
    {
    }

    public override Types cumulativeType
    {
        get
        {
            return Types.Score;
        }
    }
}
