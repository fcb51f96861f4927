/*
 * Adds this level's extra blockers and enemies to an already loaded scene when StartAdditions is
 * called. It first places invisible box-collider walls, then clones a scene object named Rat into
 * two more rats set to wander. Each wall is a copy of a temporary unit box that is then scaled, so
 * each wall's collider size equals its scale.
 */
using UnityEngine;

public class Level1BlueAdditions : MonoBehaviour {
		
	private GameObject rat;
	
		
	public void StartAdditions() {
		GenerateColliders();
		SpawnEnemies();
	}
	
	private void SpawnEnemies(){
		
		// Find returns only an active object with this exact name; if none exists, the Instantiate
		// calls below throw instead of spawning.
		rat = GameObject.Find("Rat");
				
		GameObject enemy2 = (GameObject)Instantiate(rat,new Vector3(-24.16f,0.00f,-5.76f), Quaternion.identity);
		// The clone must carry an EnemyRat component, or GetComponent returns null and this line
		// throws.
		enemy2.GetComponent<EnemyRat>().currentAction = CreatureAction.Wandering;
		
		GameObject enemy3 = (GameObject)Instantiate(rat,new Vector3(87.9f,0.0f,-36.76f), Quaternion.identity);
		enemy3.GetComponent<EnemyRat>().currentAction = CreatureAction.Wandering;
	}
	
	private void GenerateColliders (){
		
		// One unit-box template serves every wall and goes once they are copied.
		GameObject wall = WallCollider();

		//Atom E5 riktning Y
		GameObject generateCollider = (GameObject)Instantiate(wall ,new Vector3(-44.17f, 7.37f, -25.87f),Quaternion.Euler(0f,90f,0f));

		//Atom D7
		GameObject generateCollider2 = (GameObject)Instantiate(wall ,new Vector3(50.3f, 7.37f, -58.9f),Quaternion.Euler(0f,0f,0f));		
		
		//Atom R1 Riktning mot vänster sida
		GameObject generateCollider3 = (GameObject)Instantiate(wall ,new Vector3(-42.2f, 7.37f, -4.8f),Quaternion.Euler(0f,90f,0f));
		
		//Atom E5 riktning X
		GameObject generateCollider4 = (GameObject)Instantiate(wall ,new Vector3(-24.5f, 7.37f, -57f),Quaternion.Euler(0f,0f,0f));
		
		//Atom E7
		GameObject generateCollider5 = (GameObject)Instantiate(wall ,new Vector3(19.07f, 7.37f, -124.8f),Quaternion.Euler(0f,-30f,0f));
		
				
		// Scale sets the wall's size: with a unit box centred at y 7.37, a height of 15 spans
		// about -0.13 to 14.87.
		generateCollider.transform.localScale = new Vector3 (37.16f, 15f, 5.5f);
		generateCollider2.transform.localScale = new Vector3 (49.4f, 15f, 7f);
		generateCollider3.transform.localScale = new Vector3 (56f , 15f, 5.5f);
		generateCollider4.transform.localScale = new Vector3 (44.6f, 15f, 5.6f);
		generateCollider5.transform.localScale = new Vector3 (44.6f, 15f, 5.6f);
		Destroy(wall);
		

	}
	
	public GameObject WallCollider(){
		
		GameObject collider = new GameObject();
		collider.AddComponent<BoxCollider>().center = new Vector3 (0f, 0f, 0f);
		collider.GetComponent<BoxCollider>().size = new Vector3 (1f, 1f, 1f);
		
		return collider;
		
	}
}
