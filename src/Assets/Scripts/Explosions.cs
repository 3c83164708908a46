/// <summary>
/// Removes its object after deathTimer seconds of scaled time; a timer at or below zero destroys it
/// on the first frame.
/// </summary>
public class Explosions : UnityEngine.MonoBehaviour {

	public float deathTimer;
	public UnityEngine.AudioClip explosion;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (deathTimer > 0) {
			deathTimer -= UnityEngine.Time.deltaTime;
		}
		if (deathTimer <= 0) {
			Destroy(this.gameObject);
		}
	}
}
