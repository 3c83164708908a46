/// <summary>
/// Runs a round of play from Main Camera. On a countdown it spawns enemies from the left and right
/// edges in turn, and now and then it spawns a bonus ship. It draws the smog bar from currentlife,
/// which cloud and missile scripts raise and lower. When currentlife reaches 1, it ends the round
/// once: it writes the score and high score into the end-screen texts, shows the canvas, posts the
/// score from a coroutine, and freezes time.
/// </summary>
public class EnemySpawnScript : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject basicEnemyRight;
	public UnityEngine.GameObject basicEnemyLeft;
	public UnityEngine.GameObject basicBonusShipLeft;
	public float maxUp;
	public float maxDown;
	public float spawnTimer;
	public float spawnTemp;
	public float score;
	public UnityEngine.GUIStyle scoreGUI;
	public UnityEngine.GUIStyle scoreGUI2;
	public UnityEngine.GUIStyle smogPerc;
	public UnityEngine.GUIStyle smogPercBG;
	public float currentlife;
	public float smogBar;
	public bool gameOver;
	public float tempVal;
	public float tempVer;
	/// <summary>
	/// 1 spawns the next enemy on the left and 2 on the right; any other value stops enemy
	/// spawning.
	/// </summary>
	public float spawnSide = 1;
	public float bonusSpawn;
	public UnityEngine.GUISkin gameover;
	public UnityEngine.UI.Text scoreTextGO;
	
	UnityEngine.GameObject Save;
	SaveScript theSave;
	/// <summary>
	/// Guards the game-over block in Update so it runs once per round, even though currentlife
	/// stays at or above 1 afterwards.
	/// </summary>
	bool GameRecorded;
	
	void OnGUI() {
		UnityEngine.GUI.skin = gameover;

		// Background first, then the fill, whose width scales with smogBar; for example, 0.5 gives
		// half of Screen.width/5.07.
		UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width /1.3f), 10, (UnityEngine.Screen.width/5), UnityEngine.Screen.height/12.5f), string.Empty, smogPercBG);
		UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width /1.298f), 11, (UnityEngine.Screen.width/5.07f)*smogBar, UnityEngine.Screen.height/13.3f), string.Empty, smogPerc);
	}
	void Start() {
		GameRecorded = false;
		Save = UnityEngine.GameObject.FindGameObjectWithTag ("Save");
		theSave = Save.GetComponent<SaveScript> ();
		// Resets timeScale because game over sets it to 0, and that global value carries over when
		// the scene is loaded again.
		UnityEngine.Time.timeScale = 1f;
		currentlife = 0;
		smogBar = 0;
		score = 0;
		UnityEngine.GameObject thUI = UnityEngine.GameObject.FindGameObjectWithTag ("ui");
		UnityEngine.Canvas canvasScript = thUI.GetComponent<UnityEngine.Canvas> ();
		// The end-of-round canvas stays hidden until game over enables it.
		canvasScript.enabled = false;
	}
	
	void createBonusShipLeft() {
		UnityEngine.Vector2 temp = new UnityEngine.Vector2(-10f, maxUp+0.5f);
		UnityEngine.Object.Instantiate(basicBonusShipLeft, temp, transform.rotation);
	}
	
	void createEnemyLeft() {
		UnityEngine.Vector2 temp = new UnityEngine.Vector2(-10f, UnityEngine.Random.Range(maxUp, maxDown));
		UnityEngine.Object.Instantiate(basicEnemyLeft, temp, transform.rotation);
	}
	
	void createEnemyRight() {
		UnityEngine.Vector2 temp = new UnityEngine.Vector2(10f, UnityEngine.Random.Range(maxUp, maxDown));
		UnityEngine.GameObject enemyR = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(basicEnemyRight, temp, transform.rotation);
		// Turns the right-hand enemy 180 degrees about Y so that its local-right movement heads
		// toward negative x.
		enemyR.transform.rotation = UnityEngine.Quaternion.AngleAxis(180, UnityEngine.Vector3.up);
	}
	
	void Update() {
		scoreTextGO.text = "Score: " + UnityEngine.Mathf.RoundToInt(score);
		if (!gameOver) {
			// The int overload returns 1 to 999, so the bonus check passes for 2 of 999 values,
			// about 0.2% per frame.
			bonusSpawn = UnityEngine.Random.Range(1, 1000);
			if (bonusSpawn >= 50 && bonusSpawn <= 51) {
				createBonusShipLeft();
			}
		}
		// Clamped copy used only for drawing; currentlife itself keeps rising past 1.
		smogBar = currentlife;
		if (smogBar >= 1) {
			smogBar = 1;
		}
		
		if (spawnTimer > 0) {
			spawnTimer -= UnityEngine.Time.deltaTime;
		}
		
		// The countdown uses deltaTime, so it stalls once game over sets timeScale to 0.
		if (spawnTimer <= 0) {
			if (spawnSide == 1) {
				createEnemyLeft();
				spawnSide = 2;
				spawnTimer = spawnTemp;
				}
			else if (spawnSide == 2) {
				createEnemyRight ();
				spawnSide = 1;
				spawnTimer = spawnTemp;
			}
		}
		
		if (currentlife >= 1 && !GameRecorded){
			gameOver = true;
			GameRecorded = true;
			UnityEngine.GameObject thScoreText = UnityEngine.GameObject.FindGameObjectWithTag ("scoretext");
			UnityEngine.GameObject thHighScoreText = UnityEngine.GameObject.FindGameObjectWithTag ("hiscoretext");
			UnityEngine.UI.Text scoreTextScript = thScoreText.GetComponent<UnityEngine.UI.Text> ();
			UnityEngine.UI.Text highScoreTextScript = thHighScoreText.GetComponent<UnityEngine.UI.Text> ();
			// A score equal to the stored high score also counts as a new high score.
			if (score >= theSave.highScore) {
				theSave.highScore = score;
				highScoreTextScript.text = "New High Score: "+ theSave.highScore;
			} else {
				highScoreTextScript.text = "High Score: " + theSave.highScore;
			}
			scoreTextScript.text = "Score: "+ score;
			
			UnityEngine.GameObject thUI = UnityEngine.GameObject.FindGameObjectWithTag ("ui");
			UnityEngine.Canvas canvasScript = thUI.GetComponent<UnityEngine.Canvas> ();
			canvasScript.enabled = true;
			UnityEngine.WWWForm form = new UnityEngine.WWWForm ();
			form.AddField("uid", theSave.uID);
			// The score is sent rounded, while the high score is sent as the float's text.
			form.AddField("score", UnityEngine.Mathf.RoundToInt(score));
			form.AddField("highscore", theSave.highScore.ToString());

			UnityEngine.WWW w = new UnityEngine.WWW ("http://api.gamehost.example/chemtraildefender/recordscore.php", form);
			StartCoroutine (RecordScore (w));
			
			// Stops deltaTime-driven movement and timers; Update and OnGUI keep running.
			UnityEngine.Time.timeScale = 0;
		}
	}
	System.Collections.IEnumerator RecordScore(UnityEngine.WWW w)
	{	
		yield return w;
		// Success needs both no error and this exact reply text; anything else is logged as an
		// error.
		if(w.error == null && w.text == "Successfully Recorded"){
			UnityEngine.Debug.Log("Recorded");
		} else {
			UnityEngine.Debug.Log ("ERROR: " + w.error + "\n");
		}
	}
}
