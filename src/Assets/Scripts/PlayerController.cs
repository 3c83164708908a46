using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour
{
	public float maxSpeed;
	public GameObject basicProjectile;
	public Animator player;
	private EnemySpawnScript enemyScript; // for gameOver
	public int ammo;
	public AudioClip powerUp7;
	public AudioClip coin;
	public GUIStyle ammoStyle;
	public Text ammoText;
	
	void Start()
	{
		player = GetComponent<Animator>();
		enemyScript = GameObject.Find ("Main Camera").GetComponent<EnemySpawnScript>();
		ammo = 50;
	}

	void Update()
	{
		ammoText.text = "Ammo: " + ammo.ToString();
		// Clamped once per frame; a pickup of 3 can leave ammo at 101 until the next Update brings
		// it back to 99.
		if(ammo>=100){
			ammo = 99; // limit ammo to 99
		}
		
		if(Application.platform != RuntimePlatform.Android) // non-mobile specific code
		{
		// Keyboard axis and mouse movement add together; scaling by deltaTime makes speed per
		// second rather than per frame.
		float h = Input.GetAxis("Horizontal") * maxSpeed * Time.deltaTime; // get input from horizontal axis
		float mh = Input.GetAxis("Mouse X") * maxSpeed * Time.deltaTime;
		transform.Translate(Vector2.right * mh);
		transform.Translate(Vector2.right * h); // translate along x-axis
		
		player.SetFloat("Speed", Mathf.Abs(Input.acceleration.x));
		}

		// Reset every frame, so the flag is true only in the frame a shot is fired.
		player.SetBool("Shooting", false);
		
		if(Application.platform == RuntimePlatform.Android) // code for accelerometer/mobile devices
		{
			Vector3 movement = Vector3.zero;
			
			movement.y = 0f;
			
			movement.x = Input.acceleration.x; // move along x-axis with accelerometer
			
			// Only tilt beyond 1 is capped; smaller tilt keeps a proportional speed.
			if(movement.sqrMagnitude > 1f)
				movement.Normalize();
			
			movement *= Time.deltaTime;
			
			transform.Translate(movement * maxSpeed);
			
			player.SetFloat("Speed", Mathf.Abs(movement.x)); // animation of the team moving 
		}
		
		// GetButtonDown gives one shot per press, not one per held frame.
		if(enemyScript.gameOver == false && ammo >=1 && Input.GetButtonDown("Fire1")) // if fire pressed and game is not over and the number of bullets is not 0...
		{
			ammo = ammo - 1; // subtract one from ammo
			
			player.SetBool("Shooting", true); // animate shooting
			Instantiate(basicProjectile, new Vector3(transform.position.x, transform.position.y + 2f), transform.rotation); // spawn bullet projectile infront of player
		}
		
		// Past either wall at ±7.5 the player is set back to ±7.4, so a run held against a wall
		// ends at exactly 7.4.
		if(transform.position.x <= -7.5) // left wall constraint
		{
			transform.position = new Vector2(-7.4f, transform.position.y);
		}
		
		if(transform.position.x >= 7.5) // right wall constraint
		{
			transform.position = new Vector2(7.4f, transform.position.y);
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.gameObject.tag == "coin")
		{
			GameObject mainCamera = GameObject.Find("Main Camera"); // get script from mainCamera gameobject
			EnemySpawnScript spawnScript = mainCamera.GetComponent<EnemySpawnScript>();
			spawnScript.score += 500;
			GetComponent<AudioSource>().clip = coin; // play coin sound
			GetComponent<AudioSource>().Play();
			Destroy(col.gameObject); // destroy coin
		}
		if(col.gameObject.tag == "ammo")
		{
			// No cap here; the clamp in Update applies on the next frame.
			ammo = ammo + 3; // increment ammo
			Destroy(col.gameObject); // destroy ammo
			GetComponent<AudioSource>().clip = powerUp7; // play ammo sound
			GetComponent<AudioSource>().Play();
		}
	}
}
