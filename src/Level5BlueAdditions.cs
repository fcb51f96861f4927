/*
 * Places snake enemies and wires them to shared flippers. StartAdditions runs GenerateColliders
 * and then SpawnEnemies, which clones two flippers and eight snakes from named templates. It then
 * points every snake's left and right flipper references at those two flipper clones. WallCollider
 * returns an unplaced unit box collider.
 */
using UnityEngine;

public class Level5BlueAdditions : MonoBehaviour {
	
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
		GameObject enemySnakes = GameObject.Find ("Snake2");
		GameObject enemySnakeFlipperLeft = GameObject.Find("SnakeFlipperLeft");
        // Both flipper clones come from the SnakeFlipperLeft template and start at one position.
        // They are created before the snakes because every snake below needs their transforms.
        GameObject flipperLeft = Instantiate(enemySnakeFlipperLeft, new Vector3(101.144f, 2.6f, -77.700f), Quaternion.identity) as GameObject;
        GameObject flipperRight = Instantiate(enemySnakeFlipperLeft, new Vector3(101.144f, 2.6f, -77.700f), Quaternion.identity) as GameObject;
        // Unlike the other levels, the snake clones are kept in locals so that their EnemySnake
        // components can be set after creation.
        GameObject enemySnakes1 = Instantiate(enemySnakes, new Vector3(103.2f, 0.000f, -77.000f), Quaternion.identity) as GameObject;
        GameObject enemySnakes2 = Instantiate(enemySnakes, new Vector3(151.8f, 0.000f, -91.000f), Quaternion.identity) as GameObject;
        GameObject enemySnakes3 = Instantiate(enemySnakes, new Vector3(163.8f, 0.000f, -107.1f), Quaternion.identity) as GameObject;
        GameObject enemySnakes4 = Instantiate(enemySnakes, new Vector3(127.8f, 0.000f, -107.3f), Quaternion.identity) as GameObject;
        GameObject enemySnakes5 = Instantiate(enemySnakes, new Vector3(149.6f, 0.000f, -120.3f), Quaternion.identity) as GameObject;
        GameObject enemySnakes6 = Instantiate(enemySnakes, new Vector3(126.94f, 0.000f, -141.26f), Quaternion.identity) as GameObject;
        GameObject enemySnakes7 = Instantiate(enemySnakes, new Vector3(160.1f, 0.000f, -133.9f), Quaternion.identity) as GameObject;
        GameObject enemySnakes8 = Instantiate(enemySnakes, new Vector3(93.200f, 0.000f, -129.7f), Quaternion.identity) as GameObject;

		//add flippers

		enemySnakes1.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;
		enemySnakes2.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;
		enemySnakes3.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;
		enemySnakes4.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;
		enemySnakes5.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;
		enemySnakes6.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;
		enemySnakes7.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;
		enemySnakes8.GetComponent<EnemySnake> ().snakeFlipperLeft = flipperLeft.transform;

		// All eight snakes receive the same two transforms, so moving or destroying one flipper
		// affects every snake. GetComponent returns null when a clone has no EnemySnake, and the
		// assignment would then throw, leaving the later snakes unwired.
		enemySnakes1.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
		enemySnakes2.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
		enemySnakes3.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
		enemySnakes4.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
		enemySnakes5.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
		enemySnakes6.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
		enemySnakes7.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
		enemySnakes8.GetComponent<EnemySnake> ().snakeFlipperRight = flipperRight.transform;
	}
}
