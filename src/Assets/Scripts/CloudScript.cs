/// <summary>
/// On spawn, adds 0.008 to currentlife on the Main Camera spawner, so 125 unanswered clouds raise
/// it from 0 to the game-over value of 1.
/// </summary>
public class CloudScript : UnityEngine.MonoBehaviour {
	void Start () {
		UnityEngine.GameObject thEnemySpawner = UnityEngine.GameObject.Find("Main Camera");
		EnemySpawnScript spawnerScript = thEnemySpawner.GetComponent<EnemySpawnScript>();
		spawnerScript.currentlife += .008f;
	}
	
	
	void Update () {
		
	}
}
