/*
 * Refills the email field and ticks this object's toggle when the saved "toggle" preference equals
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class RememberEmailScript : MonoBehaviour {
	public InputField email;
	
	void Start()
	{
		if(PlayerPrefs.GetInt("toggle") == 1)
		{
			Debug.Log(PlayerPrefs.GetString("email"));
			email.text= PlayerPrefs.GetString("email");
			gameObject.GetComponent<Toggle>().isOn = true;
		}

	}
}
