/// <summary>
/// Handles the forgot-password submit button. ForgotPassword checks the email and last-name fields,
/// then posts them with the app credentials from SaveScript. wwResetPassword waits on the request
/// and switches the menu's panels by the exact reply text. Start registers the click and caches
/// both the menu on Main Camera and the SaveScript on the object tagged Save.
/// </summary>
public class ForgotSubmitButton : UnityEngine.MonoBehaviour 
{	
	public UnityEngine.UI.InputField email;
	public UnityEngine.UI.InputField lastName;
	UnityEngine.GameObject camPanels;
	menu theLoginPanel;

	UnityEngine.GameObject Save;
	SaveScript theSave;
	void Start () 
	{
		gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => {ForgotPassword();});
		camPanels = UnityEngine.GameObject.Find("Main Camera");
		theLoginPanel = camPanels.GetComponent<menu>();
		Save = UnityEngine.GameObject.FindGameObjectWithTag ("Save");
		theSave = Save.GetComponent <SaveScript>();
	}
	
	void ForgotPassword () 
	{
		string AtString = "@";
		// A plain substring test, so any text containing @ passes.
		bool hasAtSign = email.textComponent.text.Contains(AtString);
		// Reads each field's displayed Text rather than InputField.text; blank input is reported
		// before the @ check, so an empty email never gets the invalid-email message.
		if (email.textComponent.text == string.Empty || lastName.textComponent.text == string.Empty) 
		{
			UnityEngine.Debug.Log("Please Enter Email and last name");
			theLoginPanel.MessagePanel.SetActive(true);
			UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
			newText.text = "Please enter email and last name";
		}
		else if (!hasAtSign) {
			UnityEngine.Debug.Log("Please enter valid Email");
			theLoginPanel.MessagePanel.SetActive(true);
			UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
			newText.text = "Please enter a valid email";
		} 
		else
		{
			UnityEngine.WWWForm form = new UnityEngine.WWWForm();
			form.AddField("user", email.textComponent.text);
			form.AddField("lastname", lastName.textComponent.text);
			form.AddField("auth", theSave.auth);
			form.AddField("appID", theSave.appID);
			// Passing the raw form bytes makes this a POST request.
			UnityEngine.WWW w = new UnityEngine.WWW ("http://api.gamehost.example/scripts/resetpass.php",form.data);
			UnityEngine.Debug.Log(email.textComponent.text);
			UnityEngine.Debug.Log(form);
			UnityEngine.Debug.Log(w.url);
			
			// Shows Connecting... in the message panel while the coroutine waits.
			theLoginPanel.MessagePanel.SetActive(true);
			UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
			newText.text = "Connecting...";
			StartCoroutine(wwResetPassword(w));
			
		}
	}
	System.Collections.IEnumerator wwResetPassword(UnityEngine.WWW w)
	{
		yield return w;
		// Set once the reply arrives; if w.error is set, no branch below runs and this text stays
		// on screen.
		UnityEngine.UI.Text infoText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
		infoText.text = "Accessing Records...";
		if (w.error == null) {
			if (w.text == "login-FOUND") {
				// The text is set and the message panel is hidden straight away, so the user lands
				// back on the login panel.
				infoText.text = "Success! Email Sent!";
				theLoginPanel.MessagePanel.SetActive(false);
				theLoginPanel.ForgotPasswordPanel.SetActive(false);
				theLoginPanel.RegisterInfoPanel.SetActive(false);
				theLoginPanel.RegisterPanel.SetActive(false);
				theLoginPanel.LoginPanel.SetActive(true);
			}
			else if(w.text == "Username does not exist" || w.text == "Authentication Failed") {
				theLoginPanel.MessagePanel.SetActive(true);
				UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
				newText.text = "Email or last name does not match our records!";
			}
			else {
				theLoginPanel.MessagePanel.SetActive(true);
				UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
				newText.text = "Connection Issues: Check Network Connectivity";
				UnityEngine.Debug.Log(w.text);
				UnityEngine.Debug.Log(w.error);
			}
		}
	}
}
