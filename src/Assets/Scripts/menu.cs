/*
 * Holds the menu's panels and buttons for the button scripts, which reach it through "Main
 * Camera", and picks the starting layout from the login flag of the object tagged "Save".
 */
using UnityEngine;

public class menu : MonoBehaviour
{
	public GUIStyle menuBG;
	public GUIStyle menuBG1;
	public GUIStyle menuButton;
	public GUISkin buttons;
	public GameObject LoginPanel;
	public GameObject RegisterPanel;
	public GameObject RegisterInfoPanel;
	public GameObject ForgotPasswordPanel;
	public GameObject MessagePanel;
	public GameObject QuitButton;
	public GameObject PlayButton;
	private GameObject save;
	private SaveScript theSave;
	
	void Awake() {
	}
	
	void Start() {
		// With no object tagged "Save", the next line throws and no panel is set.
		save = GameObject.FindGameObjectWithTag("Save"); // referencing save script
		theSave = save.GetComponent<SaveScript>();
		// Logged in leaves only Play and Quit active; otherwise only the login panel shows.
		if(theSave.loggedIn == true) // if logged in...
		{
			LoginPanel.SetActive (false); // show the play button and quit button
			RegisterPanel.SetActive (false);
			RegisterInfoPanel.SetActive (false);
			ForgotPasswordPanel.SetActive (false);
			PlayButton.SetActive (true);
			QuitButton.SetActive (true);
			MessagePanel.SetActive (false);
		} else // otherwise stick with the login form
		{
			LoginPanel.SetActive (true);
			RegisterPanel.SetActive (false);
			RegisterInfoPanel.SetActive (false);
			ForgotPasswordPanel.SetActive (false);
			PlayButton.SetActive (false);
			QuitButton.SetActive (false);
			MessagePanel.SetActive (false);
		}
	}
}
