/*
 * Gives static access to reward state. The RewardModel loads lazily, and if the load fails a
 * default set is built and saved at once. Check marks are earned per play session: Subscribe
 * clears the flag and listens for the player's first leaderboard update, that update shows the
 * halo and sets the flag, and Unsubscribe adds a checkmark if the flag was set. Bling boxes are
 * bought with gems into a single purchased slot, or sit in an array where the first box in the
 * Sending state is the one in transit. Accepting a box logs analytics and clears it from its slot.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

/**
 * A singleton that maintains the state of all the rewards
 *
 * RewardController
 * - model (rewards won + recipe progress)
 */
public static class RewardController
{
	#region Members

	private static RewardModel _model;

	#endregion

	#region Properties

	public static RewardModel model
	{
		get
		{
			if (_model == null)
			{
				// TryLoad fills _model through the out parameter; on failure the default set
				// replaces whatever it left.
				bool loadedModelSuccessfully = Model<RewardModel>.TryLoad(new BlingBoxConverter(), out _model);
				if (!loadedModelSuccessfully)
				{
					_model = RewardModel.DefaultRewards();
					_model.Save();
				}
			}
			return _model;
		}
	}

	public static int numCheckMarks { get { return model.checkmarks; } }
	public static int numBlingBoxes { get { return model.blingBoxCount; } }

	/// <summary>
	/// This is true from the first leaderboard update in a session until the next Subscribe.
	/// </summary>
	public static bool didEarnCheckMark { get; private set; }

	#endregion

	#region Public Methods

	public static bool ProcessReward()
	{
		return model.ProcessReward();
	}

	public static bool ForceAcceptPurchasedBlingBox()
	{
		if (model.purchasedBlingBox == null)
			return false;

		return model.purchasedBlingBox.ForceAccept();
	}

	public static bool CanPurchase(BlingBox.Types type)
	{
        // The comparison is >=, so exactly enough gems is sufficient; for example, 100 gems
        // against a cost of 100 returns true.
        return Singleton<GameManager>.Instance.model.gems >= type.Cost();
    }

    public static BlingBox PurchaseBlingBox(BlingBox.Types type, BlingBox.RewardTypes recipe)
    {
        if (!CanPurchase(type))
            return null;

        // Gems are spent before the box is created and saved.
        Singleton<GameManager>.Instance.SpendGems(type.Cost(), "buy" + type.ToString(), "default");
        // A new purchase overwrites any box already in the purchased slot.
        model.purchasedBlingBox = new BlingBox(type, recipe, true);
        model.Save();
        return model.purchasedBlingBox;
	}

	#endregion

	#region Public Methods

	public static bool canOpenBox
	{
		get {
			// Null slots are skipped, and any box still Sending blocks opening.
			return !model.blingBoxes.Any (bb => bb != null && bb.state == BlingBox.States.Sending);
		}
	}

	public static BlingBox purchasedBlingBox
	{
		get
			{
				return model.purchasedBlingBox;
			}
	}

    public static BlingBox currentBoxInTransit
	{
		get {
			return model.blingBoxes.Where (bb => bb != null && bb.state == BlingBox.States.Sending).FirstOrDefault();
		}
	}

	public static bool ContainsBox(BlingBox box)
	{
		return model.blingBoxes.Any (bb => bb == box);
	}

	#endregion

	static void OnSubscribe()
	{
		didEarnCheckMark = false;
	}

	static void OnUnsubscribe()
	{
		if (didEarnCheckMark)
			model.AddCheckmark();
	}

	static void OnLeaderboardFirstUpdate(MainPlayerController player)
	{
		// Only the first update in a session shows the halo and sets the flag.
		if (!didEarnCheckMark)
        {
            Singleton<GameManager>.Instance.ShowCheckHalo();
            didEarnCheckMark = true;
		}
	}

	public static void Subscribe(MainPlayerController player)
	{
		player.onLeaderboardFirstUpdate += OnLeaderboardFirstUpdate;
		OnSubscribe();
	}

	public static void Unsubscribe(MainPlayerController player)
	{
		player.onLeaderboardFirstUpdate -= OnLeaderboardFirstUpdate;
		OnUnsubscribe();
	}
    
    #region Social Network

    public static void Expedite()
    {
        if (currentBoxInTransit == null)
            return;

        // Keeping a local copy avoids searching the array again, and it keeps the same box if the
        // state changes.
        BlingBox blingBox = currentBoxInTransit;
        blingBox.ReduceTime(GameSettings.blingExpedite);
        // A box that reaches Sent after the time cut is opened; otherwise OpenBlingBox is called
        // with null.
        if (blingBox.state == BlingBox.States.Sent)
            Singleton<GameManager>.Instance.OpenBlingBox(blingBox);
        else
            Singleton<GameManager>.Instance.OpenBlingBox(null);
    }
    
    #endregion
    
    #region Analytics

    public static void OnBlingBoxAccepted(BlingBox blingBox)
    {
        // The purchased slot is checked first, and a match there returns without scanning the
        // array.
        if (blingBox == model.purchasedBlingBox)
        {
            AnalyticsManager.LogEvent("BlingBoxAccepted", new Dictionary<string, string> { { "Type", blingBox.type.ToString() } });
            AnalyticsManager.LogGAEvent("BlingBoxAccepted", (int)blingBox.type);
            model.purchasedBlingBox = null;
            model.Save();
            return;
        }

        for (int index = 0; index < model.blingBoxes.Length; ++index)
        {
            BlingBox reward = model.blingBoxes[index];
            if (reward == null)
                continue;

            if (reward == blingBox)
            {
                AnalyticsManager.LogEvent("BlingBoxAccepted", new Dictionary<string, string> { { "Type", blingBox.type.ToString() } });
                AnalyticsManager.LogGAEvent("BlingBoxAccepted", (int)blingBox.type);
                // The slot is set to null rather than removed, so the array keeps its length and
                // the positions of the other boxes.
                model.blingBoxes[index] = null;
                model.Save();
                return;
            }
        }
    }
    
    #endregion
}
