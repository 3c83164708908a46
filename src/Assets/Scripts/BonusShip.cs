/// <summary>
/// Moves its object along its local right axis at speed units per second and destroys it once x
/// leaves the range -12 to 12.
/// </summary>
public class BonusShip : UnityEngine.MonoBehaviour {
	public float speed;
	void Start () {
	
	}
	
	
	void Update () {
		transform.Translate(UnityEngine.Vector3.right * speed * UnityEngine.Time.deltaTime);
		if (transform.position.x >= 12 || transform.position.x <= -12) {
			Destroy(this.gameObject);
		}
	}
}
