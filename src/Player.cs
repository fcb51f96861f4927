using UnityEngine;

/// <summary>
/// The player's stickman: takes damage, with a short recovery time between hits, and heals.
/// </summary>
public class Player : Stickman
{
	public static Player instance;

	public float health = 3f;
	public float maxHealth = 3f;
	public bool isDead = false;
	public float recoveryTime = 1f;

	float _recoveryTimer;

	protected override void Awake()
	{
		base.Awake();
		instance = this;
	}

	void Update()
	{
		if (_recoveryTimer > 0f)
		{
			_recoveryTimer -= Time.deltaTime;
		}
	}

	public void Hurt(float amount, DamageSource source)
	{
		// Fire and flame rocks call this every frame the player stands in them; the recovery time
		// lets one hit land per recoveryTime.
		if (MainCamera.instance.preventDamage || isDead || _recoveryTimer > 0f)
		{
			return;
		}
		health = Mathf.Max(health - amount, 0f);
		_recoveryTimer = recoveryTime;
		if (health <= 0f)
		{
			isDead = true;
		}
	}

	public void GainHealth(float amount)
	{
		health = Mathf.Min(health + amount, maxHealth);
	}
}
