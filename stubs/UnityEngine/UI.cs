// Stand-in for the Unity 4.6 engine (not Unity's code): the UI types the scripts and the start use.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite sprite; }
	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		/// <summary>
		/// A plain field that moves nothing in this stub, unlike Unity, where setting it scrolls
		/// the content.
		/// </summary>
		public float verticalNormalizedPosition = 1;
	}
	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
