using UnityEngine;

public class SaveScript : MonoBehaviour {

	public string email;
	public int uID;
	public string password;
	public string appID;
	public float highScore;
	public float lastScore;
	public int gamesPlayed;
    public string appAuth;
    public string auth;
	public bool loggedIn;

	void Start()
	{
		// Survives scene loads, so login state and scores outlive the LoadLevel calls made by the
		// menu and play buttons.
		DontDestroyOnLoad(gameObject); // this trackes data from login, registration, and gameplay while the user plays
        appAuth = "YOUR_APP_AUTH_CODE"; // this is the authenication code generated from php. it allows app access to server so nobody else can use the api
        auth = "YOUR_AUTH_CODE"; // this is the authenication code generated from php. it allows app access to server so nobody else can use the api
        // menu.Start reads this flag to choose between the login form and the play buttons.
        loggedIn = false; // the user is initially not logged in, has to be verified through auth server
	}

}
