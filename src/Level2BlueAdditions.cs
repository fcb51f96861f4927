/*
 * Places three invisible box-collider walls, then clones scene objects named EnemyFlameRock and
 * Rat into one flame rock and four rats at fixed positions. Walls are copies of a temporary unit
 * box that is then scaled to size.
 */
using UnityEngine;

public class Level2BlueAdditions : MonoBehaviour {
		
		
	public void StartAdditions() {
		GenerateColliders();
		SpawnEnemies();
	}
	
	public void SpawnEnemies(){
		
		GameObject ratenemy = GameObject.Find("Rat");
		
		Instantiate(GameObject.Find("EnemyFlameRock"),new Vector3(58.6f,0.00f,-197.34f), Quaternion.identity);
		// Unlike level one, these rat clones keep whatever currentAction the scene rat has,
		// because nothing is set after copying.
		Instantiate(ratenemy,new Vector3(72.33f,0.64f,-200.62f), Quaternion.identity);
		Instantiate(ratenemy,new Vector3(88.50f,0.64f,-22.70f), Quaternion.identity);
		Instantiate(ratenemy,new Vector3(99.74f,0.64f,-4.50f), Quaternion.identity);
		Instantiate(ratenemy,new Vector3(104.68f,0.64f,-24.25f), Quaternion.identity);
	}
	
	private void GenerateColliders (){
		
		// One unit-box template serves every wall and goes once they are copied.
		GameObject wall = WallCollider();

		//Atom A5
		GameObject generateCollider = (GameObject)Instantiate(wall ,new Vector3(43.8f, 10f, -193.4f),Quaternion.Euler(0f,0f,0f));

		//Atom B7
		GameObject generateCollider2 = (GameObject)Instantiate(wall ,new Vector3(72.6f, 10f, -209.7f),Quaternion.Euler(0f,-105.3f,0f));		
		
		//Atom N5
		GameObject generateCollider3 = (GameObject)Instantiate(wall ,new Vector3(99.5f, 10f, -193.4f),Quaternion.Euler(0f,0f,0f));
		
		// With a unit box, scale is the wall size: a height of 30 centred at y 10 spans -5 to 25,
		// and 65.1 runs along the wall's rotated z axis.
		generateCollider.transform.localScale = new Vector3 (5f, 30f, 65.1f);
		generateCollider2.transform.localScale = new Vector3 (5f, 30f, 65.1f);
		generateCollider3.transform.localScale = new Vector3 (5f, 30f, 37.6f);
		Destroy(wall);
		
	}
	
	public GameObject WallCollider(){
		
		GameObject collider = new GameObject();
		collider.AddComponent<BoxCollider>().center = new Vector3 (0f, 0f, 0f);
		collider.GetComponent<BoxCollider>().size = new Vector3 (1f, 1f, 1f);
		
		return collider;
		
	}
}
