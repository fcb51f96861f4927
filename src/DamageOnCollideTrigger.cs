using UnityEngine;

/// <summary>
/// Hurts the player it touches; turning its collider off stops it.
/// </summary>
public class DamageOnCollideTrigger : MonoBehaviour
{
	public float damage = 1f;
	public Collider collider;

	void Awake()
	{
		collider = GetComponent<Collider>();
	}

	void OnTriggerStay(Collider other)
	{
		Player player = other.GetComponent<Player>();
		if (player)
		{
			player.Hurt(damage, DamageSource.Generic);
		}
	}
}
