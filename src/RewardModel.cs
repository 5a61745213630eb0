/*
 * Persisted reward progress: checkmarks fill up to three and then turn into a Regular bling box in
 * the first free slot of four. ProcessReward drives that conversion and saves after each change.
 */
using System;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.Generic;

public class RewardModel : Model<RewardModel>
{
    public static readonly int maxCheckmarks = 3;
    public static readonly int maxBlingBoxes = 4;

    /// <summary>
    /// Starting state: two Regular boxes in slots 0 and 1, the first already Sent, leaving slots 2
    /// and 3 null so blingBoxCount is 2.
    /// </summary>
    public static RewardModel DefaultRewards()
    {
        var reward = new RewardModel();
        reward.blingBoxes[0] = new BlingBox(BlingBox.Types.Regular, BlingBox.RewardTypes.None, false);
        reward.blingBoxes[0].state = BlingBox.States.Sent;
        reward.blingBoxes[1] = new BlingBox(BlingBox.Types.Regular, BlingBox.RewardTypes.None, false);
        return reward;
    }

    public int checkmarks;
    public BlingBox[] blingBoxes;
    public BlingBox purchasedBlingBox;

    public RewardModel()
    {
        blingBoxes = new BlingBox[maxBlingBoxes];
    }

    [JsonIgnore]
    public int blingBoxCount { get { return blingBoxes.Count(bb => bb != null); } }

    [JsonIgnore]
    public bool isBlingBoxFull { get { return !blingBoxes.Any(bb => bb == null); } }

    [JsonIgnore]
    public bool isCheckmarkFull { get { return checkmarks == maxCheckmarks; } }

    public void AddCheckmark()
    {
        if (isCheckmarkFull)
            return;

        checkmarks++;
        Save (false);
    }

	bool RewardBlingBox()
	{
		// Fills the lowest-index null slot and logs the award; returns false when every slot is
		// taken.
		for (int idx = 0; idx < blingBoxes.Length; idx++)
		{
			if (blingBoxes[idx] == null)
			{
				blingBoxes[idx] = new BlingBox(BlingBox.Types.Regular, BlingBox.RewardTypes.None, false);
				AnalyticsManager.LogEvent("BlingBoxRewarded", new Dictionary<string, string>{{"Type", BlingBox.Types.Regular.ToString()}});
				AnalyticsManager.LogGAEvent("BlingBoxRewarded", (int)BlingBox.Types.Regular);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Processes the current reward, increments or decrements as needed.
	/// 
	/// Returns: true if reward was processed, false if bling boxes are full.
	/// </summary>
	public bool ProcessReward()
    {
		if (isCheckmarkFull) {
			if (isBlingBoxFull) {
                // With no free slot, the count drops to 2 instead of being lost, so one more
                // checkmark fills it again and the next call retries.
                checkmarks = maxCheckmarks - 1;
                Save (false);
                return false;
            }

            // reward bling box
			RewardBlingBox();

			checkmarks = 0;
			Save (false);
		}
		
		return true;
	}
}
