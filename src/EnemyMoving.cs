/*
 * Each alive frame runs, in order, the base sight check, the cooldown tick, the choice of action,
 * UpdateAttack, MoveTowardTarget and UpdatePostMovement, so facing always reflects this frame's
 * move. Chasing holds while the player is sighted and falls back to None when the player is lost.
 * A Wandering action walks to targetPosition and ends there.
 */
using UnityEngine;

/// <summary>
/// An enemy that chases a sighted player, attacks when the player is in its attack trigger, and
/// otherwise wanders around its home position.
/// </summary>
public class EnemyMoving : Enemy
{
	public float speed = 5f;
	public float damage = 1f;
	public float attackDuration = 0.5f;
	public float damageOnTime = 0.25f;
	public float attackCooldown = 2f;
	public PlayerTrigger attackTrigger;
	public PlayerTrigger damageTrigger;
	public AudioClip attackSound;
	public string defaultStateName = "Idle";
	public int wanderFrequency = 0;
	public float wanderRange = 10f;
	public Vector3 wanderPosition;
	public Vector3 targetPosition;

	protected float _originalSpeed;
	protected float _attackTimer;
	protected float _attackCooldownTimer;
	protected bool _attacked;
	protected Vector3 _vectorToTarget;
	protected GenericInteractable _swordable;
	protected bool _patroling = false;
	protected float _chooseBuffer;

	Vector3 _lastPosition;

	protected virtual void Start()
	{
		_originalSpeed = speed;
		wanderPosition = transform.position;
		_lastPosition = transform.position;
		_swordable = GetComponentInChildren<GenericInteractable>();
	}

	protected override void UpdateAlive()
	{
		base.UpdateAlive();
		if (_attackCooldownTimer > 0f)
		{
			// The cooldown ticks only inside UpdateAlive, so time spent frozen or dying does not
			// shorten it.
			_attackCooldownTimer -= Time.deltaTime;
		}
		if (_playerSighted)
		{
			currentAction = CreatureAction.Chasing;
		}
		else if (currentAction == CreatureAction.Chasing)
		{
			currentAction = CreatureAction.None;
		}
		UpdateAttack();
		MoveTowardTarget();
		UpdatePostMovement();
	}

	public virtual void UpdateAttack()
	{
		_vectorToTarget = Player.instance.transform.position - transform.position;
		// A hit lands on the first frame the player is inside attackTrigger with the cooldown
		// spent. With the default 2 s cooldown and frames of 1/30 s, the next hit can land about
		// 60 frames later.
		if (attackTrigger.playerIsPresent && _attackCooldownTimer <= 0f)
		{
			OnAttack();
			HitPlayer();
			_attackCooldownTimer = attackCooldown;
		}
	}

	/// <summary>
	/// Moves on the ground plane toward the chased player or the wander target.
	/// </summary>
	protected virtual void MoveTowardTarget()
	{
		Vector3 target = targetPosition;
		if (currentAction == CreatureAction.Chasing)
		{
			target = Player.instance.transform.position;
		}
		else if (currentAction != CreatureAction.Wandering)
		{
			return;
		}
		target.y = transform.position.y;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		// A squared distance of 0.01 means that coming within 0.1 units of the target ends the
		// wander.
		if (currentAction == CreatureAction.Wandering && (transform.position - target).sqrMagnitude < 0.01f)
		{
			currentAction = CreatureAction.None;
			animator.SetBool("Moving", false);
		}
	}

	/// <summary>
	/// Faces the way it moved: a negative x scale faces left.
	/// </summary>
	public virtual void UpdatePostMovement()
	{
		float moved = transform.position.x - _lastPosition.x;
		if (moved != 0f)
		{
			Vector3 scale = transform.localScale;
			// For example, a scale.x of 2 with a move of -0.1 in x gives -2. A zero move keeps the
			// last facing.
			scale.x = Mathf.Abs(scale.x) * Mathf.Sign(moved);
			transform.localScale = scale;
		}
		_lastPosition = transform.position;
	}

	public void HitPlayer()
	{
		Player.instance.Hurt(damage, DamageSource.Generic);
	}

	public void OnAttack()
	{
		_audioSource.PlayOneShot(attackSound);
	}
}
