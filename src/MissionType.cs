using System;
using System.Collections.Generic;

/// <summary>
/// The kind of goal a mission tracks. MissionFactory.GetMissionType creates the subclass named
/// "MissionType" + the Types member by reflection. Most types listen to one event of the main
/// player and check its counters for this round; the Total types count across games, against the
/// cumulative stats GameManager.SaveStats keeps, from the value saved when the set became ready.
/// </summary>
public abstract class MissionType
{
	public enum Types
	{
		MapPercent,
		Blocks,
		BlocksCaptured,
		EnemyBlocksCaptured,
		Kills,
		KillsOutside,
		KillsInside,
		KillsOutsideTotal,
		KillsInsideTotal,
		KillsWithinTime,
		KillsByOccupation,
		Score,
		TimeSurvivedOutside,
		PowerupsAcquired,
		LeaderboardPlacement,
		Win,
		TotalScore,
		TotalBlocks,
		TotalKills,
		TotalPlayTime,
		TotalGamesCompleted
	}

	/// <summary>
	/// Handlers that carry their mission, one per mission. A MissionType is created anew for every
	/// use, so Unsubscribe finds here the handler that Subscribe added.
	/// </summary>
	static Dictionary<Mission, Action<MainPlayerController>> missionHandlers = new Dictionary<Mission, Action<MainPlayerController>>();

	protected static GameManagerModel stats { get { return Singleton<GameManager>.Instance.model; } }

	/// <summary>
	/// The player event this type listens to. Types that hook through the player's Subscribe
	/// methods, or to no event, override Subscribe and Unsubscribe instead.
	/// </summary>
	protected virtual ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		throw new NotSupportedException(GetType().Name + " listens to no player event.");
	}

	/// <summary>
	/// The cumulative stat of a Total type, null for the others.
	/// </summary>
	protected virtual int? total { get { return null; } }

	/// <summary>
	/// What the player event calls: the check of this round's counters, or for a Total type the
	/// check of its stat against the starting value.
	/// </summary>
	protected virtual Action<MainPlayerController> Handler(Mission mission)
	{
		if (total.HasValue)
			return KeptHandler(mission, () => mission.OnEventCheckStartingValue(total.Value));
		return mission.OnEventCheck;
	}

	/// <summary>
	/// A handler that needs its mission. Its check passes without a player, so the handler
	/// unsubscribes the completed mission itself.
	/// </summary>
	protected static Action<MainPlayerController> KeptHandler(Mission mission, Action check)
	{
		Action<MainPlayerController> handler;
		if (!missionHandlers.TryGetValue(mission, out handler)) {
			handler = (MainPlayerController player) => {
				check();
				if (mission.completed)
					mission.Unsubscribe(player);
			};
			missionHandlers[mission] = handler;
		}
		return handler;
	}

	/// <summary>
	/// Counts one event across games in the mission's own record, which starts from zero.
	/// </summary>
	protected static Action<MainPlayerController> CountingHandler(Mission mission)
	{
		return KeptHandler(mission, () => {
			mission.SaveStartingValue(mission.userModel.startingIntValue + 1);
			mission.OnEventCheck(mission.userModel.startingIntValue);
		});
	}

	public virtual void Subscribe(Mission mission, MainPlayerController player)
	{
		PlayerEvent(player) += Handler(mission);
	}

	/// <summary>
	/// A pass without a player passes null here.
	/// </summary>
	public virtual void Unsubscribe(Mission mission, MainPlayerController player)
	{
		if (player != null)
			PlayerEvent(player) -= Handler(mission);
	}

	public virtual void OnMissionSetReady(MissionSet missionSet, Mission mission)
	{
		if (total.HasValue)
			mission.SaveStartingValue(total.Value);
	}

	public virtual bool OnEventCheck(int variance, MainPlayerController player)
	{
		return false;
	}

	public virtual bool OnEventCheck(int variance, int value)
	{
		return value >= variance;
	}

	public virtual bool OnEventCheck(int variance, double value)
	{
		return value >= variance;
	}

	public virtual bool OnEventCheck(int variance, int value, int startingValue)
	{
		return value - startingValue >= variance;
	}

	public virtual bool OnEventCheck(int variance, double value, double startingValue)
	{
		return value - startingValue >= variance;
	}
}
