// skeleton: finished by the Missions work
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

/// <summary>
/// Three missions with a gem reward for finishing them and a coin cost to skip one.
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

	public MissionSet(int sortOrder, MissionSetId setId, int reward, int skip, MissionModel[] missions)
	{
		this.sortOrder = sortOrder;
		this.setId = setId;
		this.reward = reward;
		this.skip = skip;
		missionData = missions.ToDictionary(m => m.id, m => new Mission(setId, m.id, m.type, m.variance));
	}

	[JsonIgnore]
	public IEnumerable<Mission> missions { get { return missionData.Values; } }

	public int index { get { return MissionFactory.IndexOfMissionSet(this); } }

	public bool claimed { get { return false; } }

	public bool completed { get { return false; } }

	public bool isReady { get { return false; } }

	public bool isWaiting { get { return false; } }

	public TimeSpan waitingTime { get { return TimeSpan.Zero; } }

	public void Subscribe(MainPlayerController player)
	{
	}

	public void Unsubscribe(MainPlayerController player)
	{
	}

	public void IsCompletedCheck()
	{
	}

	public int Claim()
	{
		return 0;
	}

	public bool Expedite()
	{
		return false;
	}

	public void Reset()
	{
	}

	public void Refresh()
	{
	}
}
