using UnityEngine;
using PaperPlaneTools;

/// <summary>
/// Local notifications that remind the player of things that become ready while away. The player
/// is asked once; the answer is kept, and reminders are scheduled only after a yes.
/// </summary>
public class ReminderManager : Singleton<ReminderManager>
{
	const string kRemindKey = "ReminderManager.remind";

	public void ReminderPopup(string message)
	{
		if (PlayerPrefs.HasKey(kRemindKey))
			return;

		new Alert(string.Empty, message)
			.SetPositiveButton("Yes", () => PlayerPrefs.SetInt(kRemindKey, 1))
			.SetNegativeButton("No", () => PlayerPrefs.SetInt(kRemindKey, 0))
			.Show();
	}

	/// <summary>
	/// Replaces the reminders scheduled before with one for the box in transit, at its delivery.
	/// </summary>
	public void RunScheduleReminders()
	{
		LocalNotifications.CancelAll();

		BlingBox box = RewardController.currentBoxInTransit;
		if (PlayerPrefs.GetInt(kRemindKey) == 1 && box != null)
			LocalNotifications.Schedule(box.deliveredAt.Value, "Your bling box is ready to open!");
	}
}
