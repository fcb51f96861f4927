/*
 * Decides whether to drop hearts, using dropChance or forcing a drop in DLC when the player has
 * 1.5 health or less. It skips if the player is at full health unless dropAtFullHealth is set. It
 * spawns either one randomly pushed heart or a timed ring of heartCount hearts.
 */
using UnityEngine;
using System.Collections;

// Spawns heart collects at its position, in a special pattern
public class HeartSpawner : MonoBehaviour
{
	private Object _heartCollectPrefab;
	public float dropChance = 1f;
	public bool dropAtFullHealth = false;
	public int heartCount = 1;

	void Awake()
	{
		// Loaded once, so each spawn only instantiates.
		_heartCollectPrefab = Resources.Load("Prefabs/HeartCollect");
	}

	public void TrySpawnHeart()
	{
		// With dropChance 1 the roll always passes, since Random.Range(0,1) never exceeds 1.
		if ((DLCManager.instance && DLCManager.instance.isDLC && Player.instance && Player.instance.health <= 1.5)
		    || Random.Range(0f, 1f) <= dropChance)
		{
			// Without a Player instance, hearts spawn only when dropAtFullHealth is set.
			if (dropAtFullHealth || (Player.instance && Player.instance.health < Player.instance.maxHealth))
			{
				if (heartCount <= 1)
				{
					HeartCollect heartCollect = (Instantiate(_heartCollectPrefab) as GameObject).GetComponent<HeartCollect>();
					heartCollect.transform.position = transform.position;
					heartCollect.Spawn();
				}
				else
				{
					StartCoroutine(SpawnHearts());
				}
			}
		}
	}

	IEnumerator SpawnHearts()
	{
		// Starts from (0,1,2) normalized times 10, about (0,4.47,8.94), turned a random 180 to 359
		// degrees about y; the integer Range excludes 360.
		Vector3 direction = Quaternion.Euler(0f, Random.Range(180, 360), 0f) * (Vector3.forward * 2f + Vector3.up).normalized * 10f;

		for (int i = 0; i < heartCount; i++)
		{
			HeartCollect heartCollect = (Instantiate(_heartCollectPrefab) as GameObject).GetComponent<HeartCollect>();
			heartCollect.transform.position = transform.position;
			heartCollect.Spawn(direction);

			// Spreads hearts evenly: 4 hearts are 90 degrees apart, launched 0.1 seconds apart.
			float angle = 360f / (heartCount);
			direction = Quaternion.Euler(0f, angle, 0f) * direction;

			yield return new WaitForSeconds(0.1f);
		}
	}
}
