/*
 * Adds five flame rocks and four bushlings to the scene. StartAdditions runs GenerateColliders and
 * then SpawnEnemies, which finds each template by name and clones it at fixed positions.
 * WallCollider returns an unplaced unit box collider.
 */
using UnityEngine;

public class Level4BlueAdditions : MonoBehaviour {
	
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
		// Each template must be present and active, since Find skips inactive objects. A null
		// template makes Instantiate throw before any later clone is made.
		GameObject enemyFlameRock = GameObject.Find ("EnemyFlameRock");
		GameObject enemyBushling = GameObject.Find ("BushlingEvil1");
		
		Instantiate (enemyFlameRock, new Vector3(182.79f, 0.64f, -51.27f), Quaternion.identity);
		Instantiate (enemyFlameRock, new Vector3(165.00f, 0.64f, -54.00f), Quaternion.identity);
		Instantiate (enemyFlameRock, new Vector3(87.40f, 0.64f, -88.15f), Quaternion.identity);
		Instantiate (enemyFlameRock, new Vector3(135.40f, 0.64f, 1.044f), Quaternion.identity);
		Instantiate (enemyFlameRock, new Vector3(79.40f, 0.64f, -153f), Quaternion.identity);
		Instantiate (enemyBushling, new Vector3(118.20f, 0.00f, -126.5f), Quaternion.identity);
		Instantiate (enemyBushling, new Vector3(127.10f, 0.00f, -157.9f), Quaternion.identity);
		Instantiate (enemyBushling, new Vector3(59.77f, 0.00f, -164.73f), Quaternion.identity);
        Instantiate(enemyBushling, new Vector3(132.48f, 0.00f, -35.85f), Quaternion.identity);
	}
}
