/// <summary>
/// Logs a player in from the login panel and loads their game record. Login validates the fields,
/// saves or clears the remember-email setting in PlayerPrefs, and posts the credentials. On a
/// success reply, wwLogin copies the email and password into the SaveScript on the object tagged
/// Save and posts them to the data endpoint. wwGetData then parses that reply into the same
/// SaveScript and swaps the login panels for the Play and Quit buttons. Start registers the click
/// and caches the menu on Main Camera.
/// </summary>
public class LoginButtonScript : UnityEngine.MonoBehaviour {

	public UnityEngine.UI.InputField email;
	public UnityEngine.UI.InputField password;
	menu theLoginPanel;
	UnityEngine.GameObject camLoginPanel;
	public UnityEngine.UI.Text infoText;
	public UnityEngine.UI.Toggle rememberEmail;

	void Start () {
		gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => {Login();});
		camLoginPanel = UnityEngine.GameObject.Find ("Main Camera");
		theLoginPanel = camLoginPanel.GetComponent<menu>();
	}
	
	void Login () {
		string AtString = "@";
		// Checks InputField.text, while the empty check below reads the displayed Text component.
		bool hasAtSign = email.text.Contains(AtString);
		// Empty fields are reported before the @ check.
		if (email.textComponent.text == string.Empty || password.textComponent.text == string.Empty) {
			UnityEngine.Debug.Log("Please Enter Email and Password");
			theLoginPanel.MessagePanel.SetActive(true);
			UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
			newText.text = "Please enter email and password";
		}
		else if (!hasAtSign) {
			UnityEngine.Debug.Log("Please enter valid Email");
			theLoginPanel.MessagePanel.SetActive(true);
			UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
			newText.text = "Please enter a valid email";
		} 
		else {
			UnityEngine.GameObject Save = UnityEngine.GameObject.FindGameObjectWithTag ("Save");
			SaveScript theSave = Save.GetComponent<SaveScript>();
			UnityEngine.WWWForm form = new UnityEngine.WWWForm();
			form.AddField("user", email.text);
			form.AddField("password", password.text);
			form.AddField("auth", theSave.auth);
			form.AddField("app", theSave.appID);
			// Passing the raw form bytes makes this a POST request.
			UnityEngine.WWW w = new UnityEngine.WWW ("https://api.gamehost.example/scripts/login.php",form.data);
			UnityEngine.Debug.Log(email.text);
			UnityEngine.Debug.Log(form);
			UnityEngine.Debug.Log(w.url);
			// Only the checked state stores the email and flushes PlayerPrefs; the unchecked state
			// just sets toggle to 0 without an explicit save.
			if (rememberEmail.isOn) {
				UnityEngine.PlayerPrefs.SetString("email",email.text);
				UnityEngine.PlayerPrefs.SetInt("toggle", 1);
				UnityEngine.PlayerPrefs.Save();
				UnityEngine.Debug.Log(UnityEngine.PlayerPrefs.GetString("email"));
			} else if (!rememberEmail.isOn) {
				UnityEngine.PlayerPrefs.SetInt("toggle", 0);
			}
			theLoginPanel.MessagePanel.SetActive(true);
			// infoText is the Text assigned in the inspector, while the error branches write to
			// the first child Text of MessagePanel.
			infoText.text = "Connecting...";
			StartCoroutine(wwLogin(w));
		}
	}
	System.Collections.IEnumerator wwLogin(UnityEngine.WWW w)
	{
		
		yield return w;
		// If w.error is set, no branch below runs and this status stays on screen.
		infoText.text = "Gathering User Info...";
		if (w.error == null) {
			if (w.text == "login-SUCCESS") {
				infoText.text = "Success!";
				UnityEngine.GameObject Save2 = UnityEngine.GameObject.FindGameObjectWithTag ("Save");
				SaveScript theSave2 = Save2.GetComponent<SaveScript>();
				theSave2.email = email.text;
				theSave2.password = password.text;
				UnityEngine.WWWForm form2 = new UnityEngine.WWWForm();
				form2.AddField("email", theSave2.email);
				form2.AddField("password", theSave2.password);
				// The data request authenticates with appAuth, not the auth value used for login.
				form2.AddField("auth", theSave2.appAuth);
				UnityEngine.WWW w2 = new UnityEngine.WWW ("https://api.gamehost.example/chemtraildefender/getdata.php", form2);
				StartCoroutine(wwGetData(w2));
			}
			else if(w.text == "Username does not exist" || w.text == "Authentication Failed") {
				theLoginPanel.MessagePanel.SetActive(true);
				UnityEngine.UI.Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<UnityEngine.UI.Text>();
				newText.text = "Username or Password does not match our records!";
			} else if (w.text == "Succesfully Created Game Information")
			{
				UnityEngine.GameObject Save3 = UnityEngine.GameObject.FindGameObjectWithTag ("Save");
				SaveScript theSave3 = Save3.GetComponent<SaveScript>();
				UnityEngine.WWWForm form3 = new UnityEngine.WWWForm();
				form3.AddField("user", email.text);
				form3.AddField("password", password.text);
				form3.AddField("auth", theSave3.auth);
				form3.AddField("app", theSave3.appID);
				UnityEngine.WWW w3 = new UnityEngine.WWW ("https://api.gamehost.example/scripts/login.php",form3.data);
				StartCoroutine(wwLogin(w3));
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
	System.Collections.IEnumerator wwGetData(UnityEngine.WWW w)
	{
		
		yield return w;
		infoText.text = "Gathering User Information...";
		if (w.error == null) {
			// An auth failure is only logged; the panels stay as they are.
			if (w.text == "Authentication Failed") {
				UnityEngine.Debug.Log("auth error");
			} else {
				UnityEngine.Debug.Log(w.text);
				// Expects at least four comma-separated fields. For example, 42,1500,300,7 gives
				// uID 42, highScore 1500, lastScore 300 and gamesPlayed 7. Fewer fields or
				// non-numeric text throw an exception, ending the coroutine before the panels
				// change.
				string[] tempOutput = w.text.Split(',');
				UnityEngine.GameObject Save2 = UnityEngine.GameObject.FindGameObjectWithTag ("Save");
				SaveScript theSave2 = Save2.GetComponent<SaveScript>();
				theSave2.uID = int.Parse(tempOutput[0]);
				theSave2.highScore = float.Parse(tempOutput[1]);
				theSave2.lastScore = float.Parse(tempOutput[2]);
				theSave2.gamesPlayed = int.Parse(tempOutput[3]);
				theLoginPanel.MessagePanel.SetActive(false);
				theLoginPanel.RegisterInfoPanel.SetActive(false);
				theLoginPanel.RegisterPanel.SetActive(false);
				theLoginPanel.LoginPanel.SetActive(false);
				theLoginPanel.PlayButton.SetActive(true);
				theLoginPanel.QuitButton.SetActive(true);
				// Set last, after the record is stored and the buttons are shown.
				theSave2.loggedIn = true;
			}
		}
	}
}
