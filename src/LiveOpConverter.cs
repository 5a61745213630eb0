/*
 * Rebuilds the right LiveOp subclass from JSON that holds a "model" object plus "type" and
 * "cumulativeType" tags. When the cumulative tag is None it builds a plain event, and otherwise a
 * cumulative one. The two small converter classes fix the enum types for string conversion.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

public class LiveOpConverter : JsonCreationConverter<LiveOp>
{
    protected override LiveOp Create(Type objectType, JObject jObject)
    {
        LiveOp.Model model = jObject.ToObject<LiveOp.Model>("model");
        LiveOp.Types liveOpType = jObject.ToObject<LiveOp.Types>("type");
        LiveOpCumulative.Types cumulativeType = jObject.ToObject<LiveOpCumulative.Types>("cumulativeType");
        // SpecifyKind only relabels the parsed time as UTC and does not shift its value.
        model.startAt = DateTime.SpecifyKind(model.startAt, DateTimeKind.Utc);

        // None marks a non-cumulative event, so the plain type table is used; every other value
        // goes to the cumulative table.
        if (cumulativeType == LiveOpCumulative.Types.None)
            return LiveOpFactory.Create(liveOpType, model);
        else
            return LiveOpFactory.Create(cumulativeType, model);
    }
}

public class LiveOpTypesConverter : ToStringConverter<LiveOp.Types>
{
}

public class LiveOpCumulativeTypesConverter : ToStringConverter<LiveOpCumulative.Types>
{
}
