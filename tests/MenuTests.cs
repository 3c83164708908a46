using UnityEngine;
using Xunit;

// Level 0, jobs 1 to 8.
public class MenuTests : Play
{
	[Fact]
	public void StartScreenShowsLoginUntilLoggedIn()
	{
		// Setting loggedIn and reloading level 0 must keep the same Save object, with exactly one
		// object tagged Save, and show Play and Quit instead of any panel.
		Assert.True(Seen("LoginEmail") && Seen("LoginButton"));
		Assert.False(Seen("PlayButton") || Seen("QuitButton") || Seen("RegisterPanel") || Seen("MessagePanel"));
		SaveScript save = Save;
		save.loggedIn = true;
		Application.LoadLevel(0);
		Run("wait 2");
		Assert.Same(save, Save);
		Assert.Single(Engine.objects, o => o.tag == "Save");
		Assert.True(Seen("PlayButton") && Seen("QuitButton"));
		Assert.False(Seen("LoginPanel") || Seen("RegisterPanel") || Seen("ForgotPasswordPanel") || Seen("MessagePanel"));
	}

	[Fact]
	public void LogInChecksFieldsThenAccount()
	{
		// Only the email is typed, so the empty password is caught at once.
		Run("type LoginEmail " + email, "click LoginButton");
		Assert.Equal("Please enter email and password", Text("Message"));
		Run("type LoginEmail ann.example.org", "type LoginPassword pw", "click LoginButton");
		Assert.Equal("Please enter a valid email", Text("Message"));
		System.IO.TextWriter stdout = System.Console.Out, log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		LogIn();
		System.Console.SetOut(stdout);
		Assert.Contains("https://api.gamehost.example/scripts/login.php", log.ToString()); // the password goes only over HTTPS
		Assert.Equal("Username or Password does not match our records!", Text("Message"));
		Register();
		LogIn("wrong");
		Assert.Equal("Username or Password does not match our records!", Text("Message"));
		LogIn();
		Assert.True(Save.loggedIn);
		Assert.Equal(0, Save.gamesPlayed);
		Assert.True(Save.uID > 0);
		Assert.True(Seen("PlayButton") && Seen("QuitButton"));
		Assert.False(Seen("LoginPanel") || Seen("MessagePanel"));
	}

	[Fact]
	public void RememberEmailFillsTheNextRun()
	{
		Register();
		Run("click RememberEmail");
		LogIn();
		// Reloading PlayerPrefs and calling Host.Start act as a new run that reads the prefs file
		// again: with the toggle on, the email is filled in; after turning it off and logging in,
		// the field is empty on the next run.
		PlayerPrefs.Reload();
		Host.Start();
		Assert.Equal(email, Text("LoginEmail"));
		Assert.True(Get<UnityEngine.UI.Toggle>("RememberEmail").isOn);
		Run("click RememberEmail");
		LogIn();
		PlayerPrefs.Reload();
		Host.Start();
		Assert.Equal("", Text("LoginEmail"));
		Assert.False(Get<UnityEngine.UI.Toggle>("RememberEmail").isOn);
	}

	[Fact]
	public void RegisterChecksFieldsThenCreatesOnce()
	{
		Run("click RegisterButton");
		Assert.True(Seen("RegisterPanel") && Seen("RegisterInfoPanel"));
		Run("click RegBackButton");
		Assert.True(Seen("LoginPanel"));
		Assert.False(Seen("RegisterPanel") || Seen("RegisterInfoPanel"));
		// Missing fields, a malformed email and mismatched passwords are caught in that order; the
		// full form then creates the account and returns to login with the email filled in.
		Run("click RegisterButton", "type RegEmail " + email, "click SubmitRegister");
		Assert.Equal("Please enter all fields", Text("Message"));
		Run("type FirstName Ann", "type LastName Lee", "type RegEmail ann.example.org", "type RegPassword pw", "type RetypePassword pw", "click SubmitRegister");
		Assert.Equal("Enter a valid email", Text("Message"));
		Run("type RegEmail " + email, "type RetypePassword px", "click SubmitRegister");
		Assert.Equal("Your passwords do not match", Text("Message"));
		Run("type RetypePassword pw", "click SubmitRegister", "wait 2");
		Assert.Equal("Account created successfully!", Text("Message"));
		Assert.True(Seen("LoginPanel"));
		Assert.Equal(email, Text("LoginEmail"));
		Register();
		Assert.Equal("User already exists!", Text("Message"));
	}

	[Fact]
	public void ForgotPasswordMatchesEmailAndLastName()
	{
		Register();
		Run("click ForgotButton");
		Assert.True(Seen("ForgotPasswordPanel"));
		Assert.False(Seen("LoginPanel"));
		Run("click ForgotBack");
		Assert.True(Seen("LoginPanel"));
		Assert.False(Seen("ForgotPasswordPanel"));
		Run("click ForgotButton", "type ForgotEmail " + email, "click ForgotSubmit");
		Assert.Equal("Please enter email and last name", Text("Message"));
		Run("type ForgotEmail ann.example.org", "type ForgotLastName Lee", "click ForgotSubmit");
		Assert.Equal("Please enter a valid email", Text("Message"));
		// A last name of Li fails against the registered Lee; Lee returns to the login panel with
		// no message shown.
		Run("type ForgotEmail " + email, "type ForgotLastName Li", "click ForgotSubmit", "wait 2");
		Assert.Equal("Email or last name does not match our records!", Text("Message"));
		Run("type ForgotLastName Lee", "click ForgotSubmit", "wait 2");
		Assert.True(Seen("LoginPanel"));
		Assert.False(Seen("ForgotPasswordPanel") || Seen("MessagePanel"));
	}

	[Fact]
	public void HideButtonClosesTheMessage()
	{
		// Clicking Log In with empty fields is only a way to raise the message panel.
		Run("click LoginButton");
		Assert.True(Seen("MessagePanel"));
		Run("click HideButton");
		Assert.False(Seen("MessagePanel"));
	}

	[Fact]
	public void PlayPausesTheMusicAndLoadsTheGame()
	{
		Register();
		LogIn();
		AudioSource music = Get<AudioSource>("Main Camera");
		Assert.True(music.isPlaying);
		Run("click PlayButton");
		Assert.False(music.isPlaying);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Seen("Player"));
		Assert.False(Seen("LoginPanel"));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		// Setting loggedIn and reloading level 0 reaches the menu without a login, so Quit is
		// shown.
		Save.loggedIn = true;
		Application.LoadLevel(0);
		Run("wait 2", "click QuitButton");
		Assert.True(Application.quitting);
	}
}
