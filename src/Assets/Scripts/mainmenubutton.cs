/*
 * Loads the scene at build index 0 when this object's button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenubutton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(() => {MainMenu();});
	}

	void MainMenu ()
	{
		Application.LoadLevel(0);
	}
}
