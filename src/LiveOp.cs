/*
 * Represents timed live events. Each event holds a start time, a length in hours and a float and
 * an int payload, and it works out its end time once at construction. The subclasses fix the type
 * tag and expose the float under a bonus or sale name. The nested Model carries the four raw
 * values: the model property builds one, and the Model constructors rebuild an event from one. The
 * fields are JsonIgnore, so Newtonsoft's default handling of public properties writes only the
 * type tag and the model snapshot for these classes.
 */
using Newtonsoft.Json;
using System;

public abstract class LiveOp
{
    #region Enums/Structs/Subclasses

    /// <summary>
    /// Cumulative is not a key in LiveOpFactory's table of plain events; cumulative subclasses
    /// report it and are told apart by their own enum.
    /// </summary>
    public enum Types
    {
        CoinBonus,
        IAPBonus,
        BlingBoxBonus,
        BaseSale,
        BlingBoxSale,
        Cumulative
    }

    /// <summary>
    /// A mutable carrier of the four constructor inputs, used for JSON and for factory
    /// construction.
    /// </summary>
    public class Model
    {
        public DateTime startAt;
        public int duration;
        public float floatValue;
        public int intValue;
    }

    #endregion

    #region Members

    [JsonIgnore]
    public readonly DateTime startAt;
    [JsonIgnore]
    public readonly int duration;
    [JsonIgnore]
    public readonly float floatValue;
    [JsonIgnore]
    public readonly int intValue;
    [JsonIgnore]
    public readonly DateTime endAt;

    #endregion

    #region Constructor

    /// <summary>
    /// duration is in hours and is not checked, so zero or negative values are accepted as given.
    /// </summary>
    public LiveOp(DateTime startAt, int duration, float floatValue, int intValue)
    {
        this.startAt = startAt;
        this.duration = duration;
        this.floatValue = floatValue;
        this.intValue = intValue;
        // For example, a startAt of 10:00 with a duration of 48 gives an endAt of 10:00 two days
        // later.
        endAt = startAt.AddHours(duration);
    }

    public LiveOp(Model model) : this(model.startAt, model.duration, model.floatValue, model.intValue)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// The type is written as a string through LiveOpTypesConverter.
    /// </summary>
    [JsonConverter(typeof(LiveOpTypesConverter))]
    abstract public Types type { get; }

    [JsonIgnore]
    public bool isActive { get { return startAt.IsPast() && !endAt.IsPast(); } }
    
    #endregion

    /// <summary>
    /// A new Model is built on each read, so editing the returned object never changes this event.
    /// </summary>
    public Model model
    {
        get
        {
            return new Model
            {
                startAt = this.startAt,
                duration = this.duration,
                floatValue = this.floatValue,
                intValue = this.intValue
            };
        }
    }
}

public class LiveOp_CoinBonus : LiveOp
{
    /// <summary>
    /// Bonus events use only the float payload and pass 0 as the int.
    /// </summary>
    public LiveOp_CoinBonus(DateTime startAt, int duration, float floatValue) : base(startAt, duration, floatValue, 0)
    {
    }

    public LiveOp_CoinBonus(Model model) : base(model)
    {
    }

    public override Types type
    {
        get
        {
            return Types.CoinBonus;
        }
    }

    /// <summary>
    /// This is floatValue under a bonus name; the value is stored as given, with no scaling or
    /// range check.
    /// </summary>
    [JsonIgnore]
    public float bonusPercentage { get { return floatValue; } }
}

public class LiveOp_IAPBonus : LiveOp
{
    public LiveOp_IAPBonus(DateTime startAt, int duration, float floatValue) : base(startAt, duration, floatValue, 0)
    {
    }

    public LiveOp_IAPBonus(Model model) : base(model)
    {
    }

    public override Types type
    {
        get
        {
            return Types.IAPBonus;
        }
    }

    [JsonIgnore]
    public float bonusPercentage { get { return floatValue; } }
}

public class LiveOp_BlingBoxBonus : LiveOp
{
    public LiveOp_BlingBoxBonus(DateTime startAt, int duration, float floatValue) : base(startAt, duration, floatValue, 0)
    {
    }

    public LiveOp_BlingBoxBonus(Model model) : base(model)
    {
    }

    public override Types type
    {
        get
        {
            return Types.BlingBoxBonus;
        }
    }

    [JsonIgnore]
    public float bonusPercentage { get { return floatValue; } }
}

public class LiveOp_BaseSale : LiveOp
{
    public LiveOp_BaseSale(DateTime startAt, int duration, float floatValue) : base(startAt, duration, floatValue, 0)
    {
    }

    public LiveOp_BaseSale(Model model) : base(model)
    {
    }

    public override Types type
    {
        get
        {
            return Types.BaseSale;
        }
    }

    /// <summary>
    /// This is floatValue under a sale name, with no range check.
    /// </summary>
    [JsonIgnore]
    public float salePercentage { get { return floatValue; } }
}

public class LiveOp_BlingBoxSale : LiveOp
{
    public LiveOp_BlingBoxSale(DateTime startAt, int duration, float floatValue) : base(startAt, duration, floatValue, 0)
    {
    }

    public LiveOp_BlingBoxSale(Model model) : base(model)
    {
    }

    public override Types type
    {
        get
        {
            return Types.BlingBoxSale;
        }
    }

    [JsonIgnore]
    public float salePercentage { get { return floatValue; } }
}
