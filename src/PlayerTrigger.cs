using UnityEngine;

/// <summary>
/// Tells whether the player's collider is inside this trigger.
/// </summary>
public class PlayerTrigger : MonoBehaviour
{
	public bool playerIsPresent;

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Player>())
		{
			playerIsPresent = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.GetComponent<Player>())
		{
			playerIsPresent = false;
		}
	}
}
