/*
 * Spawns firepillar prefabs from Resources around the object's current position. doAttack2 chooses
 * between two layouts with equal odds. One layout scatters 8 pillars within 4 units on x and 2
 * units on y. The other places 8 pillars evenly on a circle of radius 2.
 */
using UnityEngine;

public class createpillars : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void doAttack2()
	{
		if (Random.Range (0, 2) == 0)
		{
			createFirePillars(8, 4f, 2f);
		}
		else
		{
			createFirePillars(8, 2f);
		}
	}
	public void isDead()
	{
		Application.LoadLevel(0);
	}
	private void createFirePillars(int nPillars, float xRange, float yRange) {
		Vector3 pos = transform.position;
		for (int i = 0; i < nPillars; i++)
		{
			float x = pos.x + Random.Range(-xRange, xRange);
			float y = pos.y + Random.Range(-yRange, yRange);
			Vector3 spawnPos = new Vector3(x, y, 0);
			Quaternion spawnRotation = new Quaternion (0, 0, 0, 0);
			Object.Instantiate(Resources.Load("firepillar"), spawnPos, spawnRotation);
		}
	}

	private void createFirePillars(int nPillars, float radius) {
		Vector3 pos = transform.position;
		// With 8 pillars, integer division gives 45 degrees. At i = 2 the angle is 90 degrees, so
		// that pillar spawns 2 units directly above the object.
		int spacing = 360/nPillars;
		for (int i = 0; i < nPillars; i++)
		{
			float x = pos.x + radius * Mathf.Cos(spacing*i*Mathf.Deg2Rad);
			float y = pos.y + radius * Mathf.Sin(spacing*i*Mathf.Deg2Rad);
			Vector3 spawnPos = new Vector3(x, y, 0);
			Quaternion spawnRotation = new Quaternion (0, 0, 0, 0);
			Object.Instantiate(Resources.Load("firepillar"), spawnPos, spawnRotation);
		}
	}
}
