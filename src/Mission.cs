/*
 * Represents one mission with a fixed set id, id, type and target value (variance). Per-user
 * progress is kept in a MissionUserModel, loaded lazily under a key built from the set id and id.
 * Subscribe hands the mission to its MissionType, which calls the OnEventCheck overloads. When a
 * check passes, EventCheckPass unsubscribes, marks the mission complete, saves and fires
 * onComplete. ForceComplete marks and saves too, then asks the mission set to check for
 * completion, but it neither unsubscribes nor fires onComplete. The starting-value overloads
 * measure progress against a value stored earlier by SaveStartingValue.
 */
using Newtonsoft.Json;
using System;

/**
 * An individual Mission.
 *
 * Mission
 * - completed?
 */
public class Mission
{
    #region Members

    public readonly MissionSetId setId;

    public readonly MissionId id;
    public readonly MissionType.Types type;
    public readonly int variance;

    /// <summary>
    /// This stays null until userModel is first read; the cache lets SaveUserModel skip saving when
    /// nothing was loaded.
    /// </summary>
    private MissionUserModel _userModel;

    #endregion

    #region Events

    [JsonIgnore]
    public Action<Mission> onComplete = (Mission a) => { };

    #endregion

    #region Constructors

    public Mission(MissionSetId setId, MissionId id, MissionType.Types type, int variance)
    {
        this.setId = setId;
        this.id = id;
        this.type = type;
        this.variance = variance;
    }

    #endregion

    #region Properties

    public bool completed
    {
        get { return userModel.completed; }
        private set { userModel.completed = value; }
    }

    public string description
    {
        get
        {
            // variance fills the {0} slot, so a format such as "Reach {0}" with a variance of 500
            // gives "Reach 500".
            return string.Format(type.DisplayFormat(), variance);
        }
    }

    public string userModelKey
    {
        get
        {
            // The key joins the model key and the string forms of setId and id with dots.
            return MissionUserModel.kModelKey + "." + setId + "." + id;
        }
    }

    public MissionUserModel userModel
    {
        get
        {
            if (_userModel == null)
                _userModel = MissionUserModel.Load(false, userModelKey);
            return _userModel;
        }
    }

    [JsonIgnore]
    public MissionSet missionSet
    {
        get
        {
            return setId.GetMissionSet();
        }
    }

    #endregion

    #region Private Methods

    public void SaveUserModel()
    {
        if (_userModel != null)
            _userModel.Save(false, userModelKey);
    }

    [JsonIgnore]
    public MissionType missionType
    {
        get
        {
            return type.GetMissionType();
        }
    }

    #endregion

    #region Public Methods

    public void ForceComplete()
    {
        completed = true;
        SaveUserModel();
        missionSet.IsCompletedCheck();
    }

    public void Subscribe(MainPlayerController player)
    {
        // A completed mission never subscribes again until Reset clears its flag.
        if (completed)
            return;

        missionType.Subscribe(this, player);
    }

    public void Unsubscribe(MainPlayerController player)
    {
        missionType.Unsubscribe(this, player);
    }

    public void OnMissionSetReady(MissionSet missionSet)
    {
        missionType.OnMissionSetReady(missionSet, this);
    }

    public void SaveStartingValue(int intValue)
    {
        userModel.startingIntValue = intValue;
        SaveUserModel();
    }

    public void SaveStartingValue(double floatValue)
    {
        userModel.startingFloatValue = floatValue;
        SaveUserModel();
    }

    private void EventCheckPass(MainPlayerController player)
    {
        // Unsubscribing first stops further events from passing the check again and firing
        // onComplete twice.
        Unsubscribe(player);

        completed = true;
        SaveUserModel();

        onComplete(this);
    }

    public void OnEventCheck(MainPlayerController player)
    {
        if (missionType.OnEventCheck(variance, player))
            EventCheckPass(player);
    }

    public void OnEventCheckStartingValue(int value)
    {
        // The event value is checked against the stored starting value, so progress counts from
        // when SaveStartingValue was called; the player is passed on as null.
        if (missionType.OnEventCheck(variance, value, userModel.startingIntValue))
            EventCheckPass(null);
    }

    public void OnEventCheckStartingValue(double value)
    {
        if (missionType.OnEventCheck(variance, value, userModel.startingFloatValue))
            EventCheckPass(null);
    }

    public void OnEventCheck(int value)
    {
        if (missionType.OnEventCheck(variance, value))
            EventCheckPass(null);
    }

    public void OnEventCheck(double value)
    {
        if (missionType.OnEventCheck(variance, value))
            EventCheckPass(null);
    }

    public void Reset()
    {
        userModel.completed = false;
        // Delete removes the stored record, while the cached user model keeps completed set to
        // false.
        userModel.Delete(userModelKey);
    }

    #endregion
}
