// Small working replacement for the FastControls touch-controls package: a renderer that holds
// its buttons and finds them by name.
using System.Collections.Generic;
using UnityEngine;

namespace FastControls
{
	public class FastControlsRenderer : MonoBehaviour
	{
		public List<Button> buttons = new List<Button>();

		public Button GetButtonByName(string name)
		{
			return buttons.Find(b => b.name == name);
		}
	}

	public class Button
	{
		public string name;
	}
}
