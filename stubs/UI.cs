// Stands in for the Unity engine's UI components; the host shows their values and clicks them.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Slider : Behaviour {
		float current;
		public float maxValue = 1;

		// Held between 0 and maxValue.
		public float value {
			get { return current; }
			set { current = Mathf.Clamp (value, 0, maxValue); }
		}
	}

	public class Toggle : Behaviour {
		public bool isOn;
		public System.Action<bool> onValueChanged;

		// A click flips it and runs what the host wired to onValueChanged.
		public void Click () {
			isOn = !isOn;
			if (onValueChanged != null) {
				onValueChanged (isOn);
			}
		}
	}
}
