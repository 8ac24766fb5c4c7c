/*
 * Spawns passing characters from Resources prefabs at random intervals and loads a scene when a
 * tagged object enters this trigger. The timer is drawn between 1 and 3 seconds, counted down in
 * Update and redrawn before each spawn.
 */
using UnityEngine;

public class allyTriggers : MonoBehaviour {

	float NPCTimer;
	// Use this for initialization
	void Start () {
		NPCTimer = Random.Range (1f, 3f);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Flandre, Link and Door tags load scenes 1, 2 and 3.
		if(other.gameObject.CompareTag("Flandre"))
		{
			Application.LoadLevel(1);
		}
		else if(other.gameObject.CompareTag("Link"))
		{
			Application.LoadLevel(2);
		}
		else if(other.gameObject.CompareTag("Door"))
		{
			Debug.Log ("Door");
			Application.LoadLevel(3);
		}
	}
	// Update is called once per frame
	void Update () {
		NPCTimer -= Time.deltaTime;
		if (NPCTimer <= 0) {
			NPCTimer = Random.Range (1f, 3f);
			// The integer range gives 0 to 3. Left-facing prefabs appear at x 18 and right-facing
			// ones at x -18, each at a random y between -0.5 and 3.
			int dir = Random.Range (0, 4);
			Quaternion spawnRotation = new Quaternion (0, 0, 0, 0);
			Vector3 spawnPos = new Vector3();
			switch (dir) {
			case 0:
				spawnPos = new Vector3(18, Random.Range(-.5f, 3.0f));
				Object.Instantiate(Resources.Load("flanLeft"), spawnPos, spawnRotation);
				break;
			case 1:
				spawnPos = new Vector3(-18, Random.Range(-.5f, 3.0f));
				Object.Instantiate(Resources.Load("flanRight"), spawnPos, spawnRotation);
				break;
			case 2:
				spawnPos = new Vector3(18, Random.Range(-.5f, 3.0f));
				Object.Instantiate(Resources.Load("linkLeft"), spawnPos, spawnRotation);
				break;
			case 3:
				spawnPos = new Vector3(-18, Random.Range(-.5f, 3.0f));
				Object.Instantiate(Resources.Load("linkRight"), spawnPos, spawnRotation);
				break;
			default:
				break;
			}
		}
	}
}
