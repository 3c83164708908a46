/*
 * Starts gameplay on click: pauses the main camera's audio and loads scene 1, first showing an ad
 * if one is ready.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class playbutton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(() => {PlayGame();});
	}

	void PlayGame ()
	{
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<AudioSource> ().Pause ();
		if (Advertisement.IsReady ("defaultVideoAndPictureZone")) {
			// The callback ignores the result, so any ad outcome loads scene 1.
			Advertisement.Show ("defaultVideoAndPictureZone", new ShowOptions { resultCallback = result => {
				Application.LoadLevel (1);
			}
		});
		} else {
			Application.LoadLevel (1);
		}
	}
}
