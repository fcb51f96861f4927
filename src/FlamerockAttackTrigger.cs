using UnityEngine;

/// <summary>
/// The flames' trigger, switched on only while they burn.
/// </summary>
public class FlamerockAttackTrigger : PlayerTrigger
{
	public void On()
	{
		GetComponent<Collider>().enabled = true;
	}

	public void Off()
	{
		GetComponent<Collider>().enabled = false;
		playerIsPresent = false;
	}
}
