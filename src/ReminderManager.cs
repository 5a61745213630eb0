// skeleton: finished by the Rewards work
/// <summary>
/// Local notifications that remind the player of things that become ready while away.
/// </summary>
public class ReminderManager : Singleton<ReminderManager>
{
	public void ReminderPopup(string message)
	{
	}

	public void RunScheduleReminders()
	{
	}
}
