/*
 * Holds the saved live event state: the events keyed by type and the UTC time of the last accepted
 * update, which stays null until the first one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

public class LiveOpsModel : Model<LiveOpsModel>
{
    public DateTime? updatedAt;
    public Dictionary<LiveOp.Types, LiveOp> liveOps = new Dictionary<LiveOp.Types, LiveOp>();

    public void Updated()
    {
        updatedAt = DateTime.UtcNow;
    }
}
