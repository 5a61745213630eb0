// Stand-in for InControl (touch input, no device): TouchManager and the one steering read,
// InputManager.ActiveDevice.Direction.Vector, which the host sets ("steer x y"). Reads give
// Vector2.zero while TouchManager.Instance.controlsEnabled is false.
using UnityEngine;

namespace InControl
{
	public class TouchManager : MonoBehaviour
	{
		static TouchManager instance;

		public bool enableControlsOnTouch;

		public bool controlsEnabled { get; set; } = true;

		public static TouchManager Instance
		{
			get
			{
				if (instance == null)
					instance = new GameObject("TouchManager").AddComponent<TouchManager>();
				return instance;
			}
		}
	}

	public static class InputManager
	{
		public static InputDevice ActiveDevice { get; } = new InputDevice();
	}

	public class InputDevice
	{
		public TwoAxisInputControl Direction { get; } = new TwoAxisInputControl();
	}

	public class TwoAxisInputControl
	{
		Vector2 value;

		public Vector2 Vector
		{
			get { return TouchManager.Instance.controlsEnabled ? value : Vector2.zero; }
			set { this.value = value; }
		}
	}
}
