// Stand-in for the Unity engine: UI components, UnityEvent, and the ad service (Unity Ads) that answers at once.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class InputField : Behaviour
	{
		public Text textComponent = new Text();
		public string text { get { return textComponent.text; } set { textComponent.text = value; } }
	}

	public class Button : Behaviour
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>
		/// Always true here, unlike Unity Ads, where IsReady stays false until an ad has loaded.
		/// </summary>
		public static bool IsReady(string zoneId) => true;

		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("[ad] " + zoneId + ": Finished");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
