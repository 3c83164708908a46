/// <summary>
/// Opens the forgot-password panel, with the panels found on the menu component of the object named
/// "Main Camera".
/// </summary>
public class ForgotPasswordButtonScript : UnityEngine.MonoBehaviour {

	UnityEngine.GameObject camLoginPanel;
	menu theLoginPanel;

	void Start () {
		gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => {Toggle();});
		camLoginPanel = UnityEngine.GameObject.Find ("Main Camera");
		theLoginPanel = camLoginPanel.GetComponent<menu>();
	}
	
	void Toggle () { //Registers the Button and sets up the condition that turns the Forget Password Panel active along with disabling the login panel
		theLoginPanel.LoginPanel.SetActive(false); 
		theLoginPanel.MessagePanel.SetActive(false);
		theLoginPanel.ForgotPasswordPanel.SetActive(true);
		theLoginPanel.RegisterInfoPanel.SetActive(false);
		theLoginPanel.RegisterPanel.SetActive(false);
	}
}
