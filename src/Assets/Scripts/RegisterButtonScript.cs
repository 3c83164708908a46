/*
 * Opens the registration form when this button is clicked, hiding the login, message and
 * forgot-password panels on the menu component of "Main Camera".
 */
using UnityEngine;
using UnityEngine.UI;

public class RegisterButtonScript : MonoBehaviour {
	
	private GameObject camLoginPanel;
	private menu theLoginPanel;

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(() => {Toggle ();});
		
		camLoginPanel = GameObject.Find ("Main Camera");
		theLoginPanel = camLoginPanel.GetComponent<menu>();
	}
	
	void Toggle()
	{
		theLoginPanel.LoginPanel.SetActive (false);
		theLoginPanel.MessagePanel.SetActive (false);
		theLoginPanel.ForgotPasswordPanel.SetActive (false);
		// Both registration panels are turned on together.
		theLoginPanel.RegisterInfoPanel.SetActive (true);
		theLoginPanel.RegisterPanel.SetActive (true);
	}
}
