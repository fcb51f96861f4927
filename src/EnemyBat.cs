/*
 * Drives a flying bat enemy on top of EnemyMoving. When the player is first sighted, the bat turns
 * from a fixed pose toward the Billboard's rotation, then hands facing over to the Billboard. The
 * animator's current state controls the bat. During the land and takeoff states, the movement and
 * sight overrides are skipped. The attack dash advances only during the attack state. In the
 * default state, ChooseNewAction picks either an animator idle action or a random wander point.
 */
using System;
using UnityEngine;

public class EnemyBat : EnemyMoving
{
	protected override void Start()
	{
		base.Start();
		// These values replace any set on the prefab, idleTime's 0.5 default included.
		this.speed = 24f;
		this.health = 16f;
		this.damage = 2f;
		this.idleTime = 0.05f;
		// This is captured after speed is set, so Update restores 24 whenever the bat is not
		// charging.
		this._originalSpeed = this.speed;
		base.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		this._billboard = base.GetComponentInChildren<Billboard>();
		this._iceable = base.GetComponentInChildren<IceableCreatureBounds>();
		// The ice bounds sit 5 units up until the billboard transition finishes and zeroes them.
		this._iceable.transform.localPosition = new Vector3(0f, 5f, 0f);
		if (!base.GetComponent<EnemyVatBat>())
		{
			UnityEngine.Debug.Log("NO SLEEP");
		}
		if (this.disableBillboard)
		{
			this._billboard.enabled = false;
			// Marking the transition done keeps PlayerJustSighted from ever starting it, so the
			// ice bounds stay at y 5.
			this._billBoardTransitioned = true;
		}
	}

	protected override void Update()
	{
		if (this._billBoardTransitioning)
		{
			this._billboardTargetRotation = this._billboard.GetTargetRotation();
			// Lerp by deltaTime closes a fraction of the remaining angle each frame, about 1.7% at
			// 60 fps, so the turn eases out.
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, this._billboardTargetRotation, Time.deltaTime);
			// The absolute dot treats q and -q as the same rotation; 0.99 corresponds to about 16
			// degrees apart.
			if (Mathf.Abs(Quaternion.Dot(this._billboardTargetRotation, base.transform.rotation)) > 0.99f)
			{
				this._billboard.enabled = true;
				this._billBoardTransitioned = true;
				this._billBoardTransitioning = false;
				this._iceable.transform.localPosition = Vector3.zero;
				this._swordable.enableInteraction = true;
			}
		}
		base.Update();
		// base.Update has already run, so it moves with the speed chosen on the previous frame.
		if (this._attackCooldownTimer <= 0f && this._playerSighted)
		{
			this.speed = this.chargeSpeed;
			this._flying = true;
		}
		else
		{
			this.speed = this._originalSpeed;
			this._flying = false;
		}
		if (this.animator)
		{
			this.animator.SetBool("Flying", this._flying);
		}
		else
		{
			// The animator is fetched lazily, so the Flying flag is first written on the frame
			// after it is found.
			this.animator = base.GetComponentInChildren<Animator>();
		}
	}

	protected override void UpdateAlive()
	{
		if (this.animator)
		{
			this._currentAnimationState = this.animator.GetCurrentAnimatorStateInfo(0);
			// The land and takeoff states set _skipMovement, which makes UpdatePlayerInSight,
			// UpdatePostMovement and MoveTowardTarget return early.
			this._skipMovement = (this._currentAnimationState.IsName("InkEnemy_Bat_Land") || this._currentAnimationState.IsName("InkEnemy_Bat_Takeoff"));
			// UpdateAttack advances its timer and dash only when this is false, so the dash waits
			// for the attack animation.
			this._attackWait = !this._currentAnimationState.IsName("InkEnemy_Bat_Attack");
			base.UpdateAlive();
			// Requiring a positive total keeps ChooseNewAction from calling Random.Range(0, 0).
			if (!this._patroling && this._currentAnimationState.IsName(this.defaultStateName) && this.idleActions + this.wanderFrequency > 0)
			{
				if (this._chooseBuffer > 0f)
				{
					this._chooseBuffer -= Time.deltaTime;
				}
				else
				{
					this.ChooseNewAction();
				}
			}
		}
	}

	public override void UpdatePlayerInSight()
	{
		if (this._skipMovement)
		{
			return;
		}
		base.UpdatePlayerInSight();
	}

	public override void UpdateAttack()
	{
		if (this._attackTimer > 0f)
		{
			if (!this._attackWait)
			{
				this._attackTimer -= Time.deltaTime;
				Vector3 attackDirection = this._vectorOnAttack.normalized;
				base.transform.position += new Vector3(attackDirection.x, 0f, attackDirection.z) * this.speed * 4f * Time.deltaTime;
				// The timer counts down from attackDuration; with a duration of 1 and a
				// damageOnTime of 0.3, damage is checked once the timer reaches 0.7. The cooldown
				// starts whether or not the player is hit.
				if (!this._attacked && this._attackTimer <= this.attackDuration - this.damageOnTime)
				{
					if (this.damageTrigger.playerIsPresent)
					{
						this.HitPlayer();
					}
					this._attacked = true;
					this._attackCooldownTimer = this.attackCooldown;
				}
			}
		}
		else
		{
			this._vectorToTarget = Player.instance.transform.position - base.transform.position;
			if (this.attackTrigger.playerIsPresent && this._attackCooldownTimer <= 0f)
			{
				this.animator.SetBool("Flying", true);
				this.animator.SetBool("Attacking", true);
				this._attackTimer = this.attackDuration;
				// The snapshot fixes the dash direction for the whole attack, even as the player
				// moves.
				this._vectorOnAttack = this._vectorToTarget;
				this._attacked = false;
				this.OnAttack();
			}
			else
			{
				this.animator.SetBool("Attacking", false);
			}
		}
	}

	public override void UpdatePostMovement()
	{
		if (this._skipMovement)
		{
			return;
		}
		base.UpdatePostMovement();
	}

	protected override void MoveTowardTarget()
	{
		if (this._skipMovement)
		{
			return;
		}
		base.MoveTowardTarget();
	}

	public void ChooseNewAction()
	{
		this._chooseBuffer = this.idleTime;
		// With idleActions 2 and wanderFrequency 3, choices 0 and 1 go to the animator and 2–4
		// wander, so the chance of wandering is 3 in 5.
		int choice = UnityEngine.Random.Range(0, this.idleActions + this.wanderFrequency);
		if (choice >= this.idleActions)
		{
			// The wander point falls inside a square of side wanderRange centred on
			// wanderPosition, at the bat's current height.
			float wanderX = this.wanderPosition.x + UnityEngine.Random.Range(-this.wanderRange / 2f, this.wanderRange / 2f);
			float wanderZ = this.wanderPosition.z + UnityEngine.Random.Range(-this.wanderRange / 2f, this.wanderRange / 2f);
			this.targetPosition = new Vector3(wanderX, base.transform.position.y, wanderZ);
			this.currentAction = CreatureAction.Wandering;
			this.animator.SetBool("Moving", true);
		}
		else
		{
			this.animator.SetInteger("NextAction", choice);
			this.animator.SetTrigger("ChooseState");
		}
	}

	public override void PlayerJustSighted()
	{
		base.PlayerJustSighted();
		if (!this._billBoardTransitioned && !this._billBoardTransitioning)
		{
			this._billBoardTransitioning = true;
		}
		if (FXManager.instance)
		{
			bool flipped = base.transform.localScale.x < 0f;
			// The alert appears 5 units toward the facing side and 3 up, and is mirrored when the
			// scale is flipped.
			FXManager.instance.Show(FXType.Alert, base.transform.position + new Vector3(5 * ((!flipped) ? 1 : -1), 3f, 0f), 3f, flipped, null);
		}
	}

	public override void OnIced()
	{
		// During the turn, freezing is ignored outright, because base.OnIced is never reached.
		if (this._billBoardTransitioning)
		{
			return;
		}
		if (this._billBoardTransitioned)
		{
			this.iceCubeOffset = new Vector3(0f, -2f, 0f);
			if (this._iceCube)
			{
				this._iceCube.transform.localPosition = this.iceCubeOffset;
			}
		}
		else
		{
			this.iceCubeOffset = new Vector3(0f, 4f, 0f);
		}
		base.OnIced();
	}

	/// <summary>
	/// This is the number of animator idle actions; choices below it are sent as NextAction.
	/// </summary>
	public int idleActions;

	public float chargeSpeed = 18f;

	public float idleTime = 0.5f;

	public bool disableBillboard = true;

	private AnimatorStateInfo _currentAnimationState;

	private bool _skipMovement;

	private bool _attackWait;

	private Vector3 _vectorOnAttack;

	private bool _flying;

	private bool _billBoardTransitioned;

	private bool _billBoardTransitioning;

	private Quaternion _billboardTargetRotation;

	private Billboard _billboard;

	private IceableCreatureBounds _iceable;
}
