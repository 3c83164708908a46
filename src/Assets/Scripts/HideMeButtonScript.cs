public class HideMeButtonScript : UnityEngine.MonoBehaviour 
{
	menu theLoginPanel;
	UnityEngine.GameObject camLoginPanel;
	
	void Start () {
		//Assigned the start function to the button, when clicked, the "TogglePanel" function will execute
		gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener (() => {TogglePanel();});
		// The menu panels are held by the object named "Main Camera", so that name must exist in
		// the scene.
		camLoginPanel = UnityEngine.GameObject.Find ("Main Camera");
		theLoginPanel = camLoginPanel.GetComponent<menu>();
	}
	
	void TogglePanel () {
		//the panel containing on the Hide Me Button will be set to inactive
		theLoginPanel.MessagePanel.SetActive(false);
	}
}
