/// <summary>
/// Moves its object along its local right axis at a random speed of 0.5 to 1.5 units per second and
/// removes it beyond x = ±12. While the object is within x = -8 to 8, it drops a cloud at its
/// position every spawnTemp seconds.
/// </summary>
public class Mover : UnityEngine.MonoBehaviour {

	public float speed;
	public UnityEngine.GameObject basicCloud;
	public float spawnTimer;
	public float spawnTemp;
	public UnityEngine.GameObject deathAnimation;
	
	
	// Use this for initialization
	void Start () {
		speed = UnityEngine.Random.Range(.5f, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate( UnityEngine.Vector3.right * speed * UnityEngine.Time.deltaTime);
		// These bounds lie beyond the ±10 x where EnemySpawnScript places enemies, so new objects
		// are not removed at once.
		if (transform.position.x >=12 || transform.position.x <=-12) {
			Destroy(this.gameObject);
		}
		if (transform.position.x >= -8) {
			if(transform.position.x <=8){
				if (spawnTimer > 0) {
					spawnTimer -= UnityEngine.Time.deltaTime;
				}
				// A spawnTimer of 0 on entering the range gives an immediate cloud.
				if (spawnTimer <=0) {
					spawnTimer = spawnTemp;
					UnityEngine.Vector2 temp = new UnityEngine.Vector2(transform.position.x, transform.position.y);
					UnityEngine.Object.Instantiate(basicCloud, temp, transform.rotation);
				}
			}
		}
	}
	
	void OnTriggerEnter2D(UnityEngine.Collider2D col) {
		if (col.gameObject.tag == "projectile") {
		}
	}
}
