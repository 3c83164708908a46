public class CoinScript : UnityEngine.MonoBehaviour {
	public float deathTimer;
	public UnityEngine.AudioClip collect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This lifetime is in frames: one unit is removed per Update, then the coin is destroyed.
		if (deathTimer >=1) {
			deathTimer--;
		}
		if (deathTimer <=0) {
			Destroy(this.gameObject);
		}
	}
	
	void OnCollisionEnter2D(UnityEngine.Collision2D col) {
		if (col.gameObject.tag == "player") {
			GetComponent<UnityEngine.AudioSource>().Play();
		}
	}
}
