/*
 * Clones enemies from template objects already in the scene into fixed world positions.
 * StartAdditions runs GenerateColliders and then SpawnEnemies, which looks each template up once
 * by name and copies it: eight bats, four turtles and five ink blobs. WallCollider separately
 * builds a bare unit box collider for a caller to place.
 */
using UnityEngine;

public class Level3BlueAdditions : MonoBehaviour {
	
	private void GenerateColliders()
	{
    }
  
  	
  	
  	/// <summary>
  	/// AddComponent returns the new collider, so center is set on it directly, and GetComponent
  	/// then fetches that same collider to set size. The object sits at the world origin with unit
  	/// scale until the caller moves it.
  	/// </summary>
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
	

	
	/// <summary>
	/// GameObject.Find returns only active objects, and null when none matches. Instantiate with a
	/// null template throws, which stops the remaining spawns. Clones get identity rotation rather
	/// than the template's rotation.
	/// </summary>
	public void SpawnEnemies()
	{
        GameObject enemyBat = GameObject.Find("Bat");
		GameObject enemyTurtle = GameObject.Find("TurtlePurple");
        GameObject enemyBlob = GameObject.Find("InkBlob");
        Instantiate(enemyBat, new Vector3(40.27f, 2.12f, -23.64f), Quaternion.identity);
        Instantiate(enemyBat, new Vector3(51.15f, 2.12f, -11.5f), Quaternion.identity);
        Instantiate(enemyBat, new Vector3(38.64f, 2.12f, -22.74f), Quaternion.identity);
        Instantiate(enemyBat, new Vector3(77.1f, 2.12f, -16.9f), Quaternion.identity);
        Instantiate(enemyBat, new Vector3(81.19f, 2.12f, -41.33f), Quaternion.identity);
        Instantiate(enemyBat, new Vector3(38.85f, 2.12f, -46.61f), Quaternion.identity);
        Instantiate(enemyBat, new Vector3(1.9f, 2.12f, -33.1f), Quaternion.identity);
        Instantiate(enemyBat, new Vector3(33.7f, 2.12f, -58.8f), Quaternion.identity);
        Instantiate(enemyTurtle, new Vector3(32.8f, 0.1f, -32.4f), Quaternion.identity);
        Instantiate(enemyTurtle, new Vector3(76.8f, 0.1f, -14.5f), Quaternion.identity);
        Instantiate(enemyTurtle, new Vector3(68.7f, 0.1f, -1.4f), Quaternion.identity);
        Instantiate(enemyTurtle, new Vector3(37.61f, 0.1f, 1.69f), Quaternion.identity);
        Instantiate(enemyBlob, new Vector3(88.28f, 0.1f, -55.97f), Quaternion.identity);
        Instantiate(enemyBlob, new Vector3(109.00f, 0.1f, -47.9f), Quaternion.identity);
        Instantiate(enemyBlob, new Vector3(102.9f, 0.1f, -14.2f), Quaternion.identity);
        Instantiate(enemyBlob, new Vector3(22.4f, 0.1f, -47.3f), Quaternion.identity);
        Instantiate(enemyBlob, new Vector3(-162.2f, 0.1f, -67.85f), Quaternion.identity);
	}
}
