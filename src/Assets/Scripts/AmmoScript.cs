/// <summary>
/// Destroys its object once deathTimer, which drops by one per frame rather than by elapsed time,
/// reaches zero or below.
/// </summary>
public class AmmoScript : UnityEngine.MonoBehaviour {
	public float deathTimer;
	void Start () {
	
	}
	
	
	void Update () {
		if (deathTimer >= 1) {
			deathTimer--;
		}
		if (deathTimer <= 0) {
			Destroy(this.gameObject);
		}
	}
	
	void OnCollision2D (UnityEngine.Collision2D col) {
		if (col.gameObject.tag == "player") {
			
		}
	}
}
