/// <summary>
/// Flies a missile up the screen and resolves its trigger contacts with objects tagged cloud, enemy
/// or bonus. Each hit destroys the target and adds to the score on the EnemySpawnScript found on
/// Main Camera. Enemy and bonus hits also spawn an explosion and destroy the missile, while cloud
/// hits let it keep flying.
/// </summary>
public class MissileController : UnityEngine.MonoBehaviour {

	public float speed;
	public UnityEngine.GameObject deathAnimation;
	public UnityEngine.GameObject coinObject;
	public UnityEngine.AudioClip projectile;
	public UnityEngine.GameObject ammo;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate( UnityEngine.Vector3.up * speed * UnityEngine.Time.deltaTime);
		// Missiles that reach y = 7 without a hit are removed.
		if (transform.position.y >=7) {
			Destroy(this.gameObject);
		}
	}
	
	void OnTriggerEnter2D(UnityEngine.Collider2D col) {
		if (col.gameObject.tag == "cloud") {
			Destroy(col.gameObject);
			UnityEngine.GameObject thEnemySpawner = UnityEngine.GameObject.Find("Main Camera");
			EnemySpawnScript spawnerScript = thEnemySpawner.GetComponent<EnemySpawnScript>();
			spawnerScript.score += 10;
			// Cancels the 0.008 that a cloud adds to currentlife when it spawns.
			spawnerScript.currentlife -= .008f;
		}
		if (col.gameObject.tag == "enemy") 
		{	
			Destroy (col.gameObject);
			UnityEngine.GameObject thEnemySpawner = UnityEngine.GameObject.Find("Main Camera");
			EnemySpawnScript spawnerScript = thEnemySpawner.GetComponent<EnemySpawnScript>();
			spawnerScript.score += 100;
			// The explosion goes 0.5 above the missile's position.
			UnityEngine.Vector2 thPosition = new UnityEngine.Vector2(transform.position.x,transform.position.y + .5f);
			UnityEngine.Object.Instantiate(deathAnimation,thPosition,transform.rotation);
			Destroy(this.gameObject);

			// Unity's Destroy takes effect at the end of the frame, so the missile's transform can
			// still be read here; the ammo drops 0.2 below it.
			UnityEngine.Vector2 thAmmoPos = new UnityEngine.Vector2(transform.position.x,transform.position.y - .2f);
			UnityEngine.Object.Instantiate(ammo,thAmmoPos,transform.rotation);
		}
		if (col.gameObject.tag == "bonus") 
		{	
			Destroy (col.gameObject);
			UnityEngine.GameObject thEnemySpawner = UnityEngine.GameObject.Find("Main Camera");
			EnemySpawnScript spawnerScript = thEnemySpawner.GetComponent<EnemySpawnScript>();
			spawnerScript.score += 500;
			UnityEngine.Vector2 thPosition = new UnityEngine.Vector2(transform.position.x,transform.position.y + .5f);
			UnityEngine.Object.Instantiate(deathAnimation,thPosition,transform.rotation);
			// The coin appears at the same position as the explosion.
			UnityEngine.Object.Instantiate(coinObject,thPosition,transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
