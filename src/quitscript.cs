using UnityEngine;
using UnityEngine.UI;
public class quitscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(() => {quitGame();});
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void quitGame(){
		// Ignored in the Unity editor; only a built player exits.
		Application.Quit();
	}
}
