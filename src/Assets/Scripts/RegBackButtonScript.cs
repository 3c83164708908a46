/*
 * Switches the menu back to the login form when this button is clicked, using the panels held by
 * the menu component on "Main Camera".
 */
using UnityEngine;
using UnityEngine.UI;

public class RegBackButtonScript : MonoBehaviour {
	
	private GameObject camLoginPanel;
	private menu theLoginPanel;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(() => {RegisterBack ();});
		
		camLoginPanel = GameObject.Find ("Main Camera");
		theLoginPanel = camLoginPanel.GetComponent<menu>();
	}
	
	void RegisterBack ()
	{
		// Only the login panel ends up active, and the message panel is hidden so any earlier
		// error disappears.
		theLoginPanel.LoginPanel.SetActive (true);
		theLoginPanel.MessagePanel.SetActive (false);
		theLoginPanel.ForgotPasswordPanel.SetActive (false);
		theLoginPanel.RegisterInfoPanel.SetActive (false);
		theLoginPanel.RegisterPanel.SetActive (false);
	}
}
