/*
 * Runs a stationary flame rock that cycles through cooldown, charge and attack.
 * UpdatePlayerInSight begins a charge whenever canAttack is set. Update counts down the charge
 * (1.5 s) and the attack (5 s), aiming the attack trigger toward the player and hurting the player
 * each frame the player is inside it. The cooldown (3 s) then re-arms canAttack. The
 * InteractableDestructable's hp drives health, and freezing cancels the cycle.
 */
using System;
using UnityEngine;

public class EnemyFlameRock : Creature
{
	protected override void Awake()
	{
		base.Awake();
		this._musicController = MusicController.instance;
		this.maxHealth = 12f;
		this.health = this.maxHealth;
		this.damage = 3f;
		this.animator = base.transform.GetComponentInChildren<Animator>();
		this._choppable = base.GetComponent<InteractableDestructable>();
		// The component is expected on the same object, because Update dereferences it without
		// checking.
		this._choppable.maxHealth = (int)this.maxHealth;
		base.gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
	}

	protected override void Update()
	{
		base.Update();
		if (this.currentAction == CreatureAction.Dying || this.currentAction == CreatureAction.Dead)
		{
			return;
		}
		// Clearing enabled after Die makes this branch run once.
		if (this._choppable.enabled && !this._choppable.enableInteraction)
		{
			this.Die();
			this._choppable.enabled = false;
		}
		if (this.currentAction == CreatureAction.Frozen)
		{
			return;
		}
		// Health starts at 12 and follows the destructable's hp downward, with a Hit animation on
		// each drop.
		if (this._choppable.hp < this.health)
		{
			this.health = this._choppable.hp;
			this.animator.SetTrigger("Hit");
		}
		if (!this.canAttack)
		{
			if (this._attackCooldownTimer > 0f)
			{
				this._attackCooldownTimer -= Time.deltaTime;
				return;
			}
			this.canAttack = true;
			// The attack timer is primed here, so each attack lasts attackTime from the moment the
			// charge ends.
			this._attackTimer = this.attackTime;
		}
		else if (this.charging)
		{
			if (this._chargeTimer > 0f)
			{
				this._chargeTimer -= Time.deltaTime;
			}
			else
			{
				this.charging = false;
				this.animator.SetBool("Charging", this.charging);
				this.attacking = true;
				this.attackTrigger.On();
				this.animator.SetBool("Attacking", this.attacking);
			}
		}
		else if (this.attacking)
		{
			if (this._attackTimer > 0f)
			{
				this._attackTimer -= Time.deltaTime;
			}
			else if (this.attacking)
			{
				this.attacking = false;
				this.canAttack = false;
				this.attackTrigger.Off();
				this.animator.SetBool("Attacking", this.attacking);
				this._attackCooldownTimer = this.attackCooldown;
			}
			// With the rock at the origin, the player at x = -3, z = 0 and a positive scale,
			// atan2(0, 3) = 0. That value then gets +180, so the Direction is 180 and the
			// trigger's local position is x = -2, z = 1.
			this.facingAngle = Mathf.Atan2(base.transform.position.z - Player.instance.transform.position.z, base.transform.position.x - Player.instance.transform.position.x) * Mathf.Rad2Deg;
			if (base.transform.localScale.x > 0f)
			{
				if (Player.instance.transform.position.z < base.transform.position.z)
				{
					this.facingAngle -= 180f;
				}
				else
				{
					this.facingAngle += 180f;
				}
			}
			if (this.facingAngle < 0f)
			{
				this.facingAngle = -this.facingAngle;
			}
			// When the player is behind, with a larger z, the angle snaps to 0 or 180, so the
			// attack points only sideways.
			if (Player.instance.transform.position.z > base.transform.position.z)
			{
				if (this.facingAngle < 90f)
				{
					this.facingAngle = 0f;
				}
				else
				{
					this.facingAngle = 180f;
				}
			}
			this.animator.SetFloat("Direction", this.facingAngle);
			float radians = this.facingAngle * Mathf.Deg2Rad;
			// _zOffset shifts the trigger 1 unit in z on top of its point on the 2-unit circle.
			this.attackTrigger.transform.localPosition = new Vector3(Mathf.Cos(radians) * this.attackDistance, 0f, -Mathf.Sin(radians) * this.attackDistance + this._zOffset);
			if (this.attackTrigger.playerIsPresent)
			{
				Player.instance.Hurt(this.damage, DamageSource.FlameRock);
			}
		}
	}

	public override void PlayerJustSighted()
	{
		base.PlayerJustSighted();
		if (this._musicController)
		{
			this._musicController.QueueMusic(MusicQueue.Combat);
		}
	}

	public override void UpdatePlayerInSight()
	{
		if (!this._playerSighted)
		{
			this._playerSighted = true;
			this.PlayerJustSighted();
		}
		if (this.canAttack && !this.charging && !this.attacking)
		{
			this.charging = true;
			this._chargeTimer = this.chargeTime;
			this.animator.SetBool("Charging", this.charging);
		}
	}

	public override void OnIced()
	{
		base.OnIced();
		// Clearing canAttack makes the next unfrozen Update pass through the cooldown branch
		// before another charge can start.
		this.canAttack = false;
		this.charging = false;
		this.animator.SetBool("Charging", this.charging);
		this.attacking = false;
		this.animator.SetBool("Attacking", this.attacking);
		if (this._animatorAudio)
		{
			this._animatorAudio.audioSource.Stop();
		}
	}

	public FlamerockAttackTrigger attackTrigger;

	[Range(0f, 1f)]
	public float direction;

	private InteractableDestructable _choppable;

	public float facingAngle;

	public bool canAttack;

	public bool charging;

	public float _chargeTimer;

	public bool attacking;

	protected float _attackTimer;

	protected float _attackCooldownTimer;

	protected MusicController _musicController;

	public float damage = 1f;

	private float attackDistance = 2f;

	private float _zOffset = 1f;

	public float chargeTime = 1.5f;

	public float attackTime = 5f;

	public float attackCooldown = 3f;
}
