using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// Three missions with a gem reward for finishing them and a coin cost to skip one. After a set is
/// claimed the next one waits the config's missionSetWaitTime minutes before it is ready.
/// </summary>
public class MissionSet
{
	public readonly int sortOrder;
	public readonly MissionSetId setId;
	public readonly int reward;
	public readonly int skip;
	public readonly Dictionary<MissionId, Mission> missionData;

	[JsonIgnore]
	public Action<Mission> onMissionComplete = (Mission m) => { };
	[JsonIgnore]
	public Action<MissionSet> onComplete = (MissionSet s) => { };

	/// <summary>
	/// The player Subscribe hooked the missions to, so Unsubscribe leaves any other player alone.
	/// </summary>
	MainPlayerController subscribedPlayer;

	MissionUserModel _userModel;

	public MissionSet(int sortOrder, MissionSetId setId, int reward, int skip, MissionModel[] missions)
	{
		this.sortOrder = sortOrder;
		this.setId = setId;
		this.reward = reward;
		this.skip = skip;
		missionData = missions.ToDictionary(m => m.id, m => new Mission(setId, m.id, m.type, m.variance));
		foreach (Mission mission in this.missions) {
			mission.onComplete += OnMissionComplete;
		}
	}

	[JsonIgnore]
	public IEnumerable<Mission> missions { get { return missionData.Values; } }

	public string userModelKey { get { return MissionUserModel.kModelKey + "." + setId; } }

	[JsonIgnore]
	public MissionUserModel userModel
	{
		get
		{
			if (_userModel == null)
				_userModel = MissionUserModel.Load(false, userModelKey);
			return _userModel;
		}
	}

	public int index { get { return MissionFactory.IndexOfMissionSet(this); } }

	public bool claimed { get { return userModel.claimed; } }

	public bool completed { get { return missions.All(m => m.completed); } }

	public bool isReady { get { return !claimed && !isWaiting; } }

	public bool isWaiting { get { return waitingTime > TimeSpan.Zero; } }

	public TimeSpan waitingTime
	{
		get
		{
			if (!userModel.readyAt.HasValue || userModel.readyAt.Value <= DateTime.Now)
				return TimeSpan.Zero;
			return userModel.readyAt.Value - DateTime.Now;
		}
	}

	void Save()
	{
		userModel.Save(false, userModelKey);
	}

	/// <summary>
	/// Once per set, the first time it is seen ready: the missions save their starting values.
	/// </summary>
	void NotifyReady()
	{
		if (!isReady || userModel.didNotifyReady)
			return;
		userModel.didNotifyReady = true;
		Save();
		foreach (Mission mission in missions) {
			mission.OnMissionSetReady(this);
		}
	}

	public void Subscribe(MainPlayerController player)
	{
		NotifyReady();
		subscribedPlayer = player;
		foreach (Mission mission in missions) {
			mission.Subscribe(player);
		}
	}

	public void Unsubscribe(MainPlayerController player)
	{
		if (player == null || player != subscribedPlayer)
			return;
		subscribedPlayer = null;
		// A mission completed during the round has unsubscribed itself.
		foreach (Mission mission in missions.Where(m => !m.completed)) {
			mission.Unsubscribe(player);
		}
	}

	void OnMissionComplete(Mission mission)
	{
		onMissionComplete(mission);
		IsCompletedCheck();
	}

	public void IsCompletedCheck()
	{
		if (completed)
			onComplete(this);
	}

	/// <summary>
	/// Returns the reward once, for finishing the three missions, and starts the next set's wait.
	/// </summary>
	public int Claim()
	{
		if (claimed || !completed)
			return 0;
		userModel.claimed = true;
		Save();
		MissionSet next = MissionFactory.NextMissionSet(this);
		if (next != null) {
			next.userModel.readyAt = DateTime.Now.AddMinutes(Singleton<ConfigManager>.Instance.model.missionSetWaitTime);
			next.Save();
		}
		return reward;
	}

	/// <summary>
	/// Takes the config's missionSetExpedite minutes off the wait; false when the set is not waiting.
	/// </summary>
	public bool Expedite()
	{
		if (!isWaiting)
			return false;
		userModel.readyAt = userModel.readyAt.Value.AddMinutes(-Singleton<ConfigManager>.Instance.model.missionSetExpedite);
		Save();
		return true;
	}

	public void Reset()
	{
		foreach (Mission mission in missions) {
			mission.Reset();
		}
		userModel.Delete(userModelKey);
		_userModel = null;
	}

	public void Refresh()
	{
		NotifyReady();
	}
}
