/// <summary>
/// Returns the menu on Main Camera to the login screen when its Button is clicked. Start registers
/// the click listener and caches the menu, and ForgetBack then shows only the login panel and hides
/// the rest.
/// </summary>
public class ForgotBackButton : UnityEngine.MonoBehaviour {

	UnityEngine.GameObject camLoginPanel;
	menu theLoginPanel;

	void Start () {
		gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => {ForgetBack();});
		camLoginPanel = UnityEngine.GameObject.Find ("Main Camera");
		theLoginPanel = camLoginPanel.GetComponent<menu>();
	}
	
	void ForgetBack () {
		theLoginPanel.LoginPanel.SetActive(true); 
		theLoginPanel.MessagePanel.SetActive(false);
		theLoginPanel.ForgotPasswordPanel.SetActive(false);
		theLoginPanel.RegisterInfoPanel.SetActive(false);
		theLoginPanel.RegisterPanel.SetActive(false);
	}
}
