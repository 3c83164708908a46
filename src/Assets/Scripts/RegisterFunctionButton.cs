using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class RegisterFunctionButton : MonoBehaviour {

	public InputField firstName;
	public InputField lastName;
	public InputField email;
	public InputField alias;
	public InputField password;
	public InputField retypepassword;
	public InputField loginEmail;
	private GameObject LoginPanel;
	private GameObject RegisterPanel;
	private GameObject camLoginPanel;
	private menu theLoginPanel;
	
	// Use this for initialization
	void Start () {
		// The click handler is added once, when this object starts.
		gameObject.GetComponent<Button>().onClick.AddListener(() => {Register ();});
		
		camLoginPanel = GameObject.Find ("Main Camera");
		theLoginPanel = camLoginPanel.GetComponent<menu>();
	}
	
	void Register()
	{
		string AtString = "@";
		// Only looks for an @ anywhere in the text, so "a@" passes.
		bool hasAtSign = email.text.Contains(AtString);
		
		// Checked first, so an empty form reports missing fields before any email or password
		// rule; alias is not required.
		if (email.text == string.Empty || firstName.text == string.Empty || lastName.text == string.Empty || password.text == string.Empty) // if any fields are empty...
		{
			Debug.Log("Please enter all the fields");
			theLoginPanel.MessagePanel.SetActive (true); // show error message in dialogue box at the bottom of register interface
			Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<Text>();
			newText.text = "Please enter all fields";
		} else if (password.text == retypepassword.text && hasAtSign) // if the passwords match and it's a valid email...
		{
			WWWForm form = new WWWForm();
			form.AddField ("user", email.text);
			form.AddField ("firstName", firstName.text);
			form.AddField ("lastName", lastName.text);
			form.AddField ("alias", alias.text);
			form.AddField ("password", password.text);
			// The request starts on construction; the coroutine only waits for its reply.
			WWW w = new WWW("https://game-api.example/api/scripts/register.php", form);
			StartCoroutine(registerFunc (w));
		} else if (!hasAtSign) // if email has no @ sign
		{
			// Reached with a bad email whatever the passwords are, so a mismatch is reported only
			// once the email has an @.
			Debug.Log ("Enter Valid Email");
			theLoginPanel.MessagePanel.SetActive (true); // show error message in dialogue box at the bottom of register interface
			Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<Text>();
			newText.text = "Enter a valid email";
        } else // if passwords do not match
        {
            Debug.Log("Your Password does not match");
            theLoginPanel.MessagePanel.SetActive(true); // show error message in dialogue box at the bottom of register interface
            Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<Text>();
            newText.text = "Your passwords do not match";
        }
	}
	
	IEnumerator registerFunc(WWW w)
	{
		yield return w;
        // The reply must equal this exact server text, spelling included, or success is not shown.
        if (w.error == null && w.text == "Succesfully Created User")
        {
				Debug.Log(w.text);
				theLoginPanel.RegisterPanel.SetActive (false);
				theLoginPanel.MessagePanel.SetActive (true); // show message dialogue
				Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<Text>(); // set text to say that successful account was created
				newText.text = "Account created successfully!";
				theLoginPanel.LoginPanel.SetActive (true); // boot back user at login panel
				// Copies the email into the login form so the user need not type it again.
				loginEmail.text= email.text; // save email for user
        } else if (w.text == "User already exists"){
			// This and the next reply are matched on text alone, whatever w.error holds.
			theLoginPanel.MessagePanel.SetActive (true); // show error message in dialogue box at bottom of register interface
			Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<Text>();
			newText.text = "User already exists!";
		} else if (w.text == "Could not connect"){
			theLoginPanel.MessagePanel.SetActive (true); // show error message in dialogue box at bottom of register interface
			Text newText = theLoginPanel.MessagePanel.GetComponentInChildren<Text>();
			newText.text = "Connection Issues: Check Network Connectivity";
		} else
        {
            // Any other reply, including a failed request, is only logged; no message is shown.
            Debug.Log("ERROR: " + w.error + "\n");
        }
	}
}
