/*
 * Drives level 1 with the script lines of Play, after a fresh account has been registered and
 * logged in and Play has been clicked, then checks spawns, movement, firing, scoring, pickups, the
 * HUD and the end of a game. Each test reads and sets fields on the live scripts, found by object
 * name. Prefabs are placed directly with Place, and time is advanced with wait lines. Random is
 * reseeded where a spawn must come out the same on every run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 1, jobs 9 to 17: logged in, then Play, as a player does.
public class GameTests : Play
{
	public GameTests()
	{
		Register();
		LogIn();
		Run("click PlayButton", "wait 1");
	}

	static EnemySpawnScript Spawner => Get<EnemySpawnScript>("Main Camera");
	static PlayerController Player => Get<PlayerController>("Player");
	static MissileController Missile => Player.basicProjectile.GetComponent<MissileController>();
	/// <summary>
	/// Reached through a left plane prefab's Mover, so a test can place a cloud without a plane
	/// laying it.
	/// </summary>
	static GameObject Cloud => Spawner.basicEnemyLeft.GetComponent<Mover>().basicCloud;
	static GameObject Place(GameObject prefab, float x, float y) => (GameObject)Object.Instantiate(prefab, new Vector2(x, y), Quaternion.identity);
	/// <summary>
	/// Compares y exactly, so it counts only clouds at exactly that height; the cloud test relies
	/// on clouds keeping the y of the plane that laid them.
	/// </summary>
	static int CloudsAt(float y) => Engine.objects.Count(o => o.name == "Cloud(Clone)" && o.transform.position.y == y);

	[Fact]
	public void WavesComeFromBothSidesWithABonusShipAbove()
	{
		// The first wave is expected at x -10 with y from 1 to 4 right after Play, and after 155
		// waits one is expected on the right, between 9 and 10.
		Transform first = GameObject.Find("PlaneLeft(Clone)").transform;
		Assert.Equal(-10, first.position.x);
		Assert.InRange(first.position.y, 1, 4);
		Run("wait 155");
		Transform second = GameObject.Find("PlaneRight(Clone)").transform;
		float x = second.position.x;
		Assert.InRange(x, 9, 10);
		Assert.InRange(second.position.y, 1, 4);
		// Ten more waits must have moved the right plane left and the left plane right of where it
		// started.
		Run("wait 10");
		Assert.True(second.position.x < x);
		Assert.True(first.position.x > -10);
		// Seeding with 1 makes the bonus ship's arrival repeatable; the loop stops once it exists,
		// or after 1000 waits, in which case Find gives null and the next line fails.
		Random.InitState(1);
		for (int i = 0; i < 1000 && GameObject.Find("BonusShip(Clone)") == null; i++) Run("wait 1");
		Assert.Equal(4.5f, GameObject.Find("BonusShip(Clone)").transform.position.y);
	}

	[Fact]
	public void PlanesLayCloudsInsideTheSkyAndGoBeyondIt()
	{
		// Only the plane at y -1 is inside the sky: after 55 waits it is expected to have laid 3
		// clouds and the one at x -10.5 none, and each cloud adds 0.008, so currentlife is 3 ×
		// 0.008 = 0.024.
		Place(Spawner.basicEnemyLeft, 0, -1);
		Place(Spawner.basicEnemyLeft, -10.5f, -2);
		// Placed at x 11.99, these two are expected to have passed the edge and been removed
		// within the 55 waits.
		GameObject leaving = Place(Spawner.basicEnemyRight, 11.99f, 0);
		GameObject bonus = Place(Spawner.basicBonusShipLeft, 11.99f, 4.5f);
		Run("wait 55");
		Assert.Equal(3, CloudsAt(-1));
		Assert.Equal(0, CloudsAt(-2));
		Assert.Equal(CloudsAt(-1) * 0.008f, Spawner.currentlife, 4);
		Assert.DoesNotContain(leaving, Engine.objects);
		Assert.DoesNotContain(bonus, Engine.objects);
	}

	[Fact]
	public void PlayerStaysInsideTheWallsAndShootsWhileAmmoLasts()
	{
		// The walls stop the player at x 7.4 going right and at -7.4 going left.
		Run("axis Horizontal 1", "wait 200");
		Assert.Equal(7.4f, GameObject.Find("Player").transform.position.x);
		Run("axis Horizontal -1", "wait 400");
		Assert.Equal(-7.4f, GameObject.Find("Player").transform.position.x);
		Run("press Fire1", "wait 1");
		Assert.Equal("Ammo: 49", Text("AmmoText"));
		Assert.Equal(1, Count("Missile(Clone)"));
		// With ammo 0 a shot adds no missile, and once gameOver is set a shot leaves ammo at 5.
		Player.ammo = 0;
		Run("press Fire1");
		Assert.Equal(1, Count("Missile(Clone)"));
		Player.ammo = 5;
		Spawner.gameOver = true;
		Run("press Fire1");
		Assert.Equal(5, Player.ammo);
		// Ammo above the limit is expected back at 99 after one wait, so 150 becomes 99.
		Player.ammo = 150;
		Run("wait 1");
		Assert.Equal(99, Player.ammo);
		// On Android the player follows Input.acceleration: x 0.5 for 10 waits moves the player
		// from the left wall at -7.4 to -6.9.
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Run("wait 10");
		Assert.Equal(-6.9f, GameObject.Find("Player").transform.position.x, 3);
	}

	[Fact]
	public void MissilesScoreOnCloudsPlanesAndTheBonusShip()
	{
		// A lone cloud raises currentlife to 0.008 within one wait; shooting it gives 10 points
		// and takes currentlife back to 0.
		GameObject cloud = Place(Cloud, 0, 0);
		Run("wait 1");
		Assert.Equal(0.008f, Spawner.currentlife, 4);
		Run("press Fire1", "wait 10");
		Assert.Equal(10, Spawner.score);
		Assert.Equal(0, Spawner.currentlife, 4);
		Assert.DoesNotContain(cloud, Engine.objects);
		Run("wait 50");
		Assert.Equal(0, Count("Missile(Clone)"));
		// A plane hit is worth 100 (score 10 to 110) and leaves an explosion and an ammo pickup;
		// the bonus ship is worth 500 (110 to 610) and leaves a second explosion and a coin.
		GameObject plane = Place(Spawner.basicEnemyLeft, 0, 0);
		plane.GetComponent<Mover>().spawnTimer = 100;
		Run("press Fire1", "wait 10");
		Assert.Equal(110, Spawner.score);
		Assert.DoesNotContain(plane, Engine.objects);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Equal(1, Count("Ammo(Clone)"));
		Place(Spawner.basicBonusShipLeft, 0, 0);
		Run("press Fire1", "wait 10");
		Assert.Equal(610, Spawner.score);
		Assert.Equal(2, Count("Explosion(Clone)"));
		Assert.Equal(1, Count("Coin(Clone)"));
	}

	[Fact]
	public void PickupsGiveAmmoAndScoreThenVanish()
	{
		// The ammo pickup is expected to raise ammo to 53 and set the player's clip to powerUp7;
		// the coin then sets score 500 and the coin clip, with both sources playing and neither
		// pickup left.
		AudioSource sound = Get<AudioSource>("Player");
		Place(Missile.ammo, 0, -2.5f);
		Run("wait 20");
		Assert.Equal(53, Player.ammo);
		Assert.Same(Player.powerUp7, sound.clip);
		AudioSource coinSound = Place(Missile.coinObject, 0, -2.5f).GetComponent<AudioSource>();
		Run("wait 20");
		Assert.Equal(500, Spawner.score);
		Assert.Same(Player.coin, sound.clip);
		Assert.True(sound.isPlaying && coinSound.isPlaying);
		Assert.Equal(0, Count("Ammo(Clone)") + Count("Coin(Clone)"));
		// With deathTimer 3 the ammo pickup is gone after 4 waits while the explosion beside it
		// stays until 50 more waits have passed.
		GameObject ammo = Place(Missile.ammo, 5, 0);
		ammo.GetComponent<AmmoScript>().deathTimer = 3;
		GameObject explosion = Place(Missile.deathAnimation, 5, 0);
		Run("wait 4");
		Assert.DoesNotContain(ammo, Engine.objects);
		Assert.Contains(explosion, Engine.objects);
		Run("wait 50");
		Assert.DoesNotContain(explosion, Engine.objects);
	}

	[Fact]
	public void HudShowsScoreAndSmogBar()
	{
		Spawner.score = 42;
		Spawner.currentlife = 0.5f;
		Run("wait 1");
		Assert.Equal("Score: 42", Text("ScoreText"));
		// The smog bar's full width is Screen.width / 5.07 and scales with currentlife: 0.5 gives
		// half of it, while 1.5 stays at the full width.
		float full = Screen.width / 5.07f;
		Assert.Equal(full / 2, GUI.boxes[1].width, 3);
		Spawner.currentlife = 1.5f;
		Run("wait 1");
		Assert.Equal(full, GUI.boxes[1].width, 3);
	}

	[Fact]
	public void SmogAtOneEndsTheGameOnce()
	{
		Assert.False(Seen("PlayAgainButton"));
		Spawner.score = 120;
		// Reaching currentlife 1 is expected to stop time (timeScale 0), show both buttons and
		// fill the final and high score texts from the score of 120.
		Spawner.currentlife = 1;
		Run("wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Seen("PlayAgainButton") && Seen("MainMenuButton"));
		Assert.Equal("Score: 120", Text("FinalScore"));
		Assert.Equal("New High Score: 120", Text("HighScore"));
		// Raising the score after the end must leave the final score at 120, so the end is handled
		// once.
		Spawner.score = 200;
		Run("wait 1");
		Assert.Equal("Score: 120", Text("FinalScore"));
		// A second game ending at 50 keeps the earlier 120 as the plain high score, not a new one.
		Run("click PlayAgainButton", "wait 1");
		Spawner.score = 50;
		Spawner.currentlife = 1;
		Run("wait 2");
		Assert.Equal("High Score: 120", Text("HighScore"));
	}

	[Fact]
	public void PlayAgainFetchesTheRecordAndStartsANewGame()
	{
		Spawner.score = 70;
		Spawner.currentlife = 1;
		// After ending at 70 and clicking Play Again, Save is expected to hold 1 game played and a
		// last score of 70, and the new game to start at score 0, currentlife 0 and timeScale 1.
		Run("wait 2", "click PlayAgainButton", "wait 1");
		Assert.Equal(1, Save.gamesPlayed);
		Assert.Equal(70, Save.lastScore);
		Assert.Equal(0, Spawner.score);
		Assert.Equal(0, Spawner.currentlife);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Seen("PlayAgainButton"));
	}

	[Fact]
	public void MainMenuShowsPlayAndQuit()
	{
		// With currentlife 1 the game ends; Main Menu is expected to load level 0 with Play and
		// Quit shown and the login panel hidden.
		Spawner.currentlife = 1;
		Run("wait 1", "click MainMenuButton", "wait 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Seen("PlayButton") && Seen("QuitButton"));
		Assert.False(Seen("LoginPanel"));
	}
}
