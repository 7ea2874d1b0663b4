// Stand-in for UnityEngine.UI and UnityEngine.EventSystems: texts, fill images and buttons that hold
// their state, and the clicked button's object; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}

	public class Button : Component
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			Action listeners;

			public void AddListener (Action call) => listeners += call;

			public void Invoke () => listeners?.Invoke ();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem ();
		public GameObject currentSelectedGameObject;
	}
}
