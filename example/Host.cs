// The host's part, played here instead of Unity: it builds the scenes of level 0 and level 1 and runs the frames,
// taking the player's commands on standard input: type NAME TEXT, click NAME, axis NAME VALUE, press BUTTON, wait N, show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Runs one command per input line until the input ends or Application.Quit sets quitting; the
	/// flag is checked before each read, so a quit raised during a command's frame ends the loop
	/// without reading further.
	/// </summary>
	static void Main()
	{
		Start();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) Run(line);
	}

	// the Save object once, then level 0 and its first frame
	public static void Start()
	{
		Engine.Reset();
		// Engine.Frame calls this after an Application.LoadLevel call, once the old root objects
		// are gone; every level other than 0 gets the game scene, so LoadLevel(2) builds the same
		// scene as LoadLevel(1).
		Application.levelBuilder = level => { if (level == 0) Menu(); else Game(); };
		// Made once, outside levelBuilder, so a level load removes it unless it has been marked
		// kept through DontDestroyOnLoad.
		new GameObject("Save") { tag = "Save" }.AddComponent<SaveScript>().appID = "chemtraildefender";
		// Level 0 is built directly rather than through LoadLevel, so loadedLevel is set by hand,
		// and the first frame runs each Start of the menu scene.
		Application.loadedLevel = 0;
		Menu();
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// Splits into at most three words, so the text given to type keeps its spaces: 'type Alias
		// big red' sets Alias to 'big red'.
		string[] words = line.Split(' ', 3);
		string name = words.Length > 1 ? words[1] : "";
		GameObject target = Engine.objects.FirstOrDefault(o => o.name == name && Seen(o));
		// Only type and click need a visible target; a missing one is reported, and the command
		// still ends with a frame. Clicking an object that has a Toggle flips it and fires no
		// Button. An axis value stays for all later frames, while a press lasts one frame, since
		// Engine.Frame clears buttonsDown after OnGUI.
		if ((words[0] == "type" || words[0] == "click") && target == null) Console.WriteLine("nothing to " + words[0] + " named " + name);
		else if (words[0] == "type") target.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
		else if (words[0] == "click" && target.GetComponent<Toggle>() != null) target.GetComponent<Toggle>().isOn ^= true;
		else if (words[0] == "click") target.GetComponent<Button>().onClick.Invoke();
		else if (words[0] == "axis") Input.axes[name] = float.Parse(words[2]);
		else if (words[0] == "press") Input.buttonsDown.Add(name);
		else if (words[0] == "wait") for (int i = 1; i < int.Parse(name); i++) Engine.Frame();
		// Every command, show and unknown verbs included, ends with this frame, so wait N runs N
		// frames in all: the loop above runs N−1, and wait 0 or 1 runs just this one.
		Engine.Frame();
		if (words[0] != "show") return;
		// Printed after the frame, so GUI.boxes holds only the boxes drawn by this frame's OnGUI
		// calls.
		foreach (GameObject o in Engine.objects.Where(Seen)) {
			Toggle toggle = o.GetComponent<Toggle>();
			// A Toggle prints on or off; any other object prints its Text or InputField text in
			// quotes, or empty quotes when it has neither, and the position shows x and y only.
			Console.WriteLine($"{o.name} [{o.tag}] {o.transform.position} {(toggle != null ? (toggle.isOn ? "on" : "off") : "\"" + TextOf(o) + "\"")}");
		}
		foreach (Rect box in GUI.boxes) Console.WriteLine($"box x {box.x:0} y {box.y:0} width {box.width:0.0} height {box.height:0.0}");
	}

	// what the player sees: active, and not on a canvas that is off
	public static bool Seen(GameObject o) => o.activeInHierarchy && o.GetComponent<Canvas>()?.enabled != false && (o.transform.parent == null || Seen(o.transform.parent.gameObject));

	public static string TextOf(GameObject o) => o.GetComponent<Text>()?.text ?? o.GetComponent<InputField>()?.text;

	/// <summary>
	/// Builds a scene object, not a prefab; with no parent it sits at the root, where a level load
	/// removes it along with its children.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		return o;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static GameObject Button(string name, GameObject parent = null)
	{
		GameObject o = Make(name, parent);
		o.AddComponent<Button>();
		return o;
	}

	/// <summary>
	/// Builds level 0; every panel is made active and nothing here hides one, and all fields below
	/// are set before any Start runs, since Start waits for the next Engine.Frame.
	/// </summary>
	static void Menu()
	{
		GameObject camera = Make("Main Camera");
		menu menu = camera.AddComponent<menu>();
		camera.AddComponent<AudioSource>().Play();
		menu.LoginPanel = Make("LoginPanel");
		menu.RegisterInfoPanel = Make("RegisterInfoPanel");
		menu.RegisterPanel = Make("RegisterPanel");
		menu.ForgotPasswordPanel = Make("ForgotPasswordPanel");
		menu.MessagePanel = Make("MessagePanel");
		menu.PlayButton = Button("PlayButton");
		menu.PlayButton.AddComponent<playbutton>();
		menu.QuitButton = Button("QuitButton");
		menu.QuitButton.AddComponent<quitscript>();

		Text message = Add<Text>("Message", menu.MessagePanel);
		Button("HideButton", menu.MessagePanel).AddComponent<HideMeButtonScript>();

		InputField loginEmail = Add<InputField>("LoginEmail", menu.LoginPanel);
		InputField loginPassword = Add<InputField>("LoginPassword", menu.LoginPanel);
		Toggle remember = Add<Toggle>("RememberEmail", menu.LoginPanel);
		remember.gameObject.AddComponent<RememberEmailScript>().email = loginEmail;
		LoginButtonScript login = Button("LoginButton", menu.LoginPanel).AddComponent<LoginButtonScript>();
		login.email = loginEmail;
		login.password = loginPassword;
		login.infoText = message;
		login.rememberEmail = remember;
		Button("RegisterButton", menu.LoginPanel).AddComponent<RegisterButtonScript>();
		Button("ForgotButton", menu.LoginPanel).AddComponent<ForgotPasswordButtonScript>();

		Add<Text>("RegisterInfo", menu.RegisterInfoPanel).text = "Fill in your details to register";
		RegisterFunctionButton register = Button("SubmitRegister", menu.RegisterPanel).AddComponent<RegisterFunctionButton>();
		register.firstName = Add<InputField>("FirstName", menu.RegisterPanel);
		register.lastName = Add<InputField>("LastName", menu.RegisterPanel);
		register.email = Add<InputField>("RegEmail", menu.RegisterPanel);
		register.alias = Add<InputField>("Alias", menu.RegisterPanel);
		register.password = Add<InputField>("RegPassword", menu.RegisterPanel);
		register.retypepassword = Add<InputField>("RetypePassword", menu.RegisterPanel);
		register.loginEmail = loginEmail;
		Button("RegBackButton", menu.RegisterPanel).AddComponent<RegBackButtonScript>();

		ForgotSubmitButton forgot = Button("ForgotSubmit", menu.ForgotPasswordPanel).AddComponent<ForgotSubmitButton>();
		forgot.email = Add<InputField>("ForgotEmail", menu.ForgotPasswordPanel);
		forgot.lastName = Add<InputField>("ForgotLastName", menu.ForgotPasswordPanel);
		Button("ForgotBack", menu.ForgotPasswordPanel).AddComponent<ForgotBackButton>();
	}

	/// <summary>
	/// Prefabs stay out of Engine.objects, so they never update, fall or collide; Instantiate
	/// copies their components, after the Transform, into a scene object. A trigger collider makes
	/// any contact it is part of send OnTriggerEnter2D.
	/// </summary>
	static GameObject Prefab(string name, string tag, float gravity, bool trigger)
	{
		GameObject o = new GameObject(name, true) { tag = tag };
		o.AddComponent<Rigidbody2D>().gravityScale = gravity;
		o.AddComponent<Collider2D>().isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// Builds level 1, with the prefabs first, since the spawner, the movers, the missile and the
	/// player hold references to them.
	/// </summary>
	static void Game()
	{
		GameObject explosion = new GameObject("Explosion", true);
		explosion.AddComponent<Explosions>().deathTimer = 1;
		GameObject cloud = Prefab("Cloud", "cloud", 0, true);
		cloud.AddComponent<CloudScript>();
		GameObject ammo = Prefab("Ammo", "ammo", 1, false);
		ammo.AddComponent<AmmoScript>().deathTimer = 300;
		GameObject coin = Prefab("Coin", "coin", 1, false);
		coin.AddComponent<CoinScript>().deathTimer = 300;
		coin.AddComponent<AudioSource>();
		GameObject missile = Prefab("Missile", "projectile", 0, true);
		MissileController missileController = missile.AddComponent<MissileController>();
		missileController.speed = 10;
		missileController.deathAnimation = explosion;
		missileController.coinObject = coin;
		missileController.ammo = ammo;
		GameObject planeLeft = Prefab("PlaneLeft", "enemy", 0, false);
		Mover mover = planeLeft.AddComponent<Mover>();
		mover.basicCloud = cloud;
		mover.spawnTemp = 0.5f;
		GameObject planeRight = Prefab("PlaneRight", "enemy", 0, false);
		MoverLeft moverLeft = planeRight.AddComponent<MoverLeft>();
		moverLeft.basicCloud = cloud;
		moverLeft.spawnTemp = 0.5f;
		GameObject bonusShip = Prefab("BonusShip", "bonus", 0, false);
		bonusShip.AddComponent<BonusShip>().speed = 2;

		EnemySpawnScript spawner = Make("Main Camera").AddComponent<EnemySpawnScript>();
		spawner.basicEnemyLeft = planeLeft;
		spawner.basicEnemyRight = planeRight;
		spawner.basicBonusShipLeft = bonusShip;
		spawner.maxUp = 4;
		spawner.maxDown = 1;
		spawner.spawnTemp = 3;
		spawner.scoreTextGO = Add<Text>("ScoreText", null);

		GameObject player = Make("Player", null, "player");
		player.transform.position = new Vector2(0, -4);
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.maxSpeed = 5;
		controller.basicProjectile = missile;
		controller.ammoText = Add<Text>("AmmoText", null);
		controller.powerUp7 = new AudioClip();
		controller.coin = new AudioClip();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		// With no Rigidbody2D the player is never moved by physics, yet this default 1 by 1 solid
		// collider still takes part in contacts.
		player.AddComponent<Collider2D>();

		// Built active with its Canvas enabled; disabling the Canvas hides it from Seen, but
		// Engine.Frame still updates its children, since only activeSelf counts there.
		GameObject canvas = Make("GameOverCanvas", null, "ui");
		canvas.AddComponent<Canvas>();
		Make("FinalScore", canvas, "scoretext").AddComponent<Text>();
		Make("HighScore", canvas, "hiscoretext").AddComponent<Text>();
		Button("PlayAgainButton", canvas).AddComponent<playagainbutton>();
		Button("MainMenuButton", canvas).AddComponent<mainmenubutton>();
	}
}
