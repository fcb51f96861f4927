/*
 * Clears snake rib objects and then adds enemies. StartAdditions first runs GenerateColliders,
 * which switches off and destroys up to fourteen objects named SnakeRibs. It then runs
 * SpawnEnemies, which clones eighteen rogue goblins and five ink blobs from named templates at
 * fixed positions. WallCollider returns an unplaced unit box collider.
 */
using UnityEngine;

public class Level7BlueAdditions : MonoBehaviour {
	
	private void GenerateColliders()
	{
		// The array length caps the removal: any SnakeRibs objects beyond the fourteenth stay in
		// the scene, and if fewer exist the spare slots hold null.
		GameObject[] snakeRibs = new GameObject[14];
		// Destroy only takes effect at the end of the frame, so each rib found is switched off at
		// once and the next Find returns another one, or null once none is left.
		for (int i = 0; i < snakeRibs.Length; i++)
		{
			snakeRibs[i] = GameObject.Find ("SnakeRibs");
			if (snakeRibs[i])
			{
				snakeRibs[i].SetActive (false);
			}
		}
		// Destroy on a null entry does nothing, so up to 14 ribs are removed this frame.
		for (int i = 0; i < snakeRibs.Length; i++)
		{
			// Until the frame ends, the ribs stay in the scene only as inactive objects, so they
			// stop rendering and colliding from the SetActive call onward.
			Destroy (snakeRibs[i]);
		}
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
	

	
	/// <summary>
	/// Both templates must be active to be found, and a null template makes Instantiate throw
	/// before the remaining clones spawn. All clones sit at height 0.13 with identity rotation.
	/// </summary>
	public void SpawnEnemies()
	{
		GameObject enemyGangster = GameObject.Find ("Goblink_Rogue2");
		GameObject enemyInk = GameObject.Find ("InkBlob");
		Instantiate (enemyGangster, new Vector3(125.5f, 0.130f, -174.6f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(137.7f, 0.130f, -157.7f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(153.6f, 0.130f, -164.9f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(169.2f, 0.130f, -158.3f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(181.7f, 0.130f, -165.9f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(193.2f, 0.130f, -157.8f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(202.0f, 0.130f, -165.2f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(214.2f, 0.130f, -165.2f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(227.6f, 0.130f, -135.0f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(225.8f, 0.130f, -85.30f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(235.2f, 0.130f, -68.20f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(241.8f, 0.130f, -57.70f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(223.8f, 0.130f, -51.90f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(244.42f, 0.130f, -42.89f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(230.3f, 0.130f, -25.10f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(214.79f, 0.130f, -15.83f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(218.7f, 0.130f, 3.5000f), Quaternion.identity);
		Instantiate (enemyGangster, new Vector3(224.9f, 0.130f, 3.5000f), Quaternion.identity);
		Instantiate (enemyInk, new Vector3(220.0f, 0.130f, -154.9f), Quaternion.identity);
		Instantiate (enemyInk, new Vector3(235.0f, 0.130f, -101.9f), Quaternion.identity);
		Instantiate (enemyInk, new Vector3(209.7f, 0.130f, -68.80f), Quaternion.identity);
		Instantiate (enemyInk, new Vector3(249.0f, 0.130f, -64.52f), Quaternion.identity);
		Instantiate (enemyInk, new Vector3(229.1f, 0.130f, 18.600f), Quaternion.identity);
	}
}
