// Stand-in for PaperPlaneTools' native Alert dialog (no device): a console dialog. Show prints the
// alert and queues it; the host presses a button with Alert.Press, which runs that button's action
// and then the dismiss action; the back key closes it with Alert.Cancel (the dismiss action only).
using System;
using System.Collections.Generic;

namespace PaperPlaneTools
{
	public class Alert
	{
		public static readonly List<Alert> pending = new List<Alert>();

		public string title, message, positiveLabel, negativeLabel;
		Action positiveAction, negativeAction, dismissAction;

		public Alert(string title, string message)
		{
			this.title = title;
			this.message = message;
		}

		public Alert SetPositiveButton(string text, Action action = null)
		{
			positiveLabel = text;
			positiveAction = action;
			return this;
		}

		public Alert SetNegativeButton(string text, Action action = null)
		{
			negativeLabel = text;
			negativeAction = action;
			return this;
		}

		public Alert SetOnDismiss(Action action)
		{
			dismissAction = action;
			return this;
		}

		public void Show()
		{
			pending.Add(this);
			Console.WriteLine("[Alert] " + title + " | " + message + " |" + (positiveLabel != null ? " [" + positiveLabel + "]" : "") + (negativeLabel != null ? " [" + negativeLabel + "]" : ""));
		}

		// Presses a button of the oldest pending alert; false when none is pending.
		public static bool Press(bool positive)
		{
			if (pending.Count == 0)
				return false;
			Alert alert = pending[0];
			pending.RemoveAt(0);
			Console.WriteLine("[Alert pressed] " + ((positive ? alert.positiveLabel : alert.negativeLabel) ?? "(dismissed)"));
			Action action = positive ? alert.positiveAction : alert.negativeAction;
			if (action != null)
				action();
			if (alert.dismissAction != null)
				alert.dismissAction();
			return true;
		}

		// The back key on the oldest pending alert: it closes without a button, as a native dialog
		// does, and only the dismiss action runs; false when none is pending.
		public static bool Cancel()
		{
			if (pending.Count == 0)
				return false;
			Alert alert = pending[0];
			pending.RemoveAt(0);
			Console.WriteLine("[Alert cancelled]");
			if (alert.dismissAction != null)
				alert.dismissAction();
			return true;
		}
	}
}
