using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class playagainbutton : MonoBehaviour {
	private GameObject Save;
	private SaveScript theSave;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Button>().onClick.AddListener(() => {PlayAgain();});
		Save = GameObject.FindGameObjectWithTag("Save");
		theSave = Save.GetComponent<SaveScript>();
	}
	
	void PlayAgain()
	{
		// declare variables and check code at www of url
		WWWForm form = new WWWForm();
		form.AddField("email", theSave.email);
		form.AddField ("password", theSave.password);
        form.AddField("auth", theSave.appAuth);
		WWW w = new WWW ("https://game-api.example/api/chemtraildefender/getdata.php", form);
		StartCoroutine (wwGetData (w));


        // Level 1 loads after the ad whatever its result, or at once when no ad is ready; the data
        // request above is already under way in both cases.
        if (Advertisement.IsReady ("defaultVideoAndPictureZone")) { // play unity video ad
			Advertisement.Show ("defaultVideoAndPictureZone", new ShowOptions { resultCallback = result => {
				Application.LoadLevel(1); // load gameplay when ad is finished
			}
		});
		} else {
			Application.LoadLevel(1); // or load gameplay right away if ad is not ready to show yet
			}
	}
	

	IEnumerator wwGetData(WWW w)
	{
		yield return w;

		if(w.error == null)
		{
			// types of outputs
			if (w.text == "Authentication Failed") {
				Debug.Log ("auth error");
                

			} else

            {
                Debug.Log(w.text);
				// Expected reply is "uID,highScore,lastScore,gamesPlayed", e.g. "3,120,70,1";
				// fewer fields or non-numbers make the parses below throw.
				string[] tempOutput = w.text.Split(',');

				GameObject save = GameObject.FindGameObjectWithTag("Save");
				SaveScript theSave = save.GetComponent<SaveScript>();

				theSave.uID = int.Parse(tempOutput[0]);
				theSave.highScore = float.Parse(tempOutput[1]);
				theSave.lastScore = float.Parse(tempOutput[2]);
				theSave.gamesPlayed = int.Parse(tempOutput[3]);
			}
		}
	}
}
