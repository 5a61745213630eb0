// Stand-in for the device's local notification service (a device service, not rebuilt): nothing is
// scheduled anywhere; each call prints what the device would be asked to do.
using System;

public static class LocalNotifications
{
	public static void CancelAll()
	{
		Console.WriteLine("[Notifications cancelled]");
	}

	public static void Schedule(DateTime fireDateUtc, string message)
	{
		Console.WriteLine("[Notification scheduled] " + fireDateUtc.ToString("yyyy-MM-dd HH:mm:ss") + " UTC | " + message);
	}
}
