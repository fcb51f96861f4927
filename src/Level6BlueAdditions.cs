/*
 * Adds eight ghosts to the scene. StartAdditions runs GenerateColliders and then SpawnEnemies,
 * which clones the active object named Ghost at fixed positions, all at height 0.64 with identity
 * rotation. WallCollider returns an unplaced unit box collider.
 */
using UnityEngine;

public class Level6BlueAdditions : MonoBehaviour {
	
	private void GenerateColliders()
	{
    }
  	
  	public GameObject WallCollider()
  	{
		GameObject outObject = new GameObject ();
		outObject.AddComponent<BoxCollider> ().center = new Vector3 (0, 0, 0);
		outObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
		
		return outObject;
	}
	
	public void StartAdditions()
	{
		
		GenerateColliders ();
		SpawnEnemies();
		
	}
	

	
	public void SpawnEnemies()
	{
		// If no active object is named Ghost, Find returns null and the first Instantiate throws.
		GameObject enemyGhost = GameObject.Find ("Ghost");

		Instantiate (enemyGhost, new Vector3(100.98f, 0.6400f, -39.7200f), Quaternion.identity);
		Instantiate (enemyGhost, new Vector3(61.340f, 0.6400f, -55.890f), Quaternion.identity);
		Instantiate (enemyGhost, new Vector3(55.7f, 0.6400f, -120.8f), Quaternion.identity);
		Instantiate (enemyGhost, new Vector3(-3.9f, 0.6400f, -124.6f), Quaternion.identity);
		Instantiate (enemyGhost, new Vector3(107.34f, 0.6400f, -120.64f), Quaternion.identity);
		Instantiate (enemyGhost, new Vector3(191.1f, 0.6400f, -61.4f), Quaternion.identity);
		Instantiate (enemyGhost, new Vector3(10.4f, 0.6400f, -185.3f), Quaternion.identity);
		Instantiate (enemyGhost, new Vector3(-23.9f, 0.6400f, -166.8f), Quaternion.identity);
	}
}
