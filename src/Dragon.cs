/*
 * Drives a hatched dragon through three modes held in action: flying to flyPoint, carrying a
 * stickman, or attacking the goblin king. Cutscene code calls SetFlyPoint or TargetStickmanToCarry
 * to steer it. Either call can ask for CutsceneController.FinishAction once the dragon arrives or
 * picks up. All modes steer by rewriting flyPoint and moving with FlyToPoint. Attack mode is
 * dropped for flying once the king counts 6 attacking dragons, and each dragon adds one to that
 * count when it reaches its attack height.
 */
using UnityEngine;

public class Dragon : Hatchable
{
	public GoblinKing goblinKing;
	public Transform attackTarget;
	public Transform pickUpPoint;
	public Stickman stickmanToCarry;
	public Animator animator;
	public AudioClip dragonRoar;
	public Vector3 flyPoint;

	private float _speedFly = 15f;
	private float _distanceFlyPoint;
	public float _distancePickup;
	private float _timerBite = 0;

	/// <summary>
	/// Starts in attack mode; Update turns it to flying once the king's count is full.
	/// </summary>
	public int action = 2; // 0 - Fly, 1 - Carry, 2 - Attack
	/// <summary>
	/// Random pause of 3 to 6 seconds between bites, drawn once per dragon in Awake.
	/// </summary>
	private float _timeDuringBite;
	private bool _isFlyIn = true;
	private bool _isAttack = false;
	private bool _isSpriteFlipped = false;
	private bool _stickmanAttached = false;
	private bool _hasRoared;
	private AudioSource _audioSource;
	private Vector3 _stickmanOffset;
	private bool _finishCutsceneActionOnFlyTo = false;
	private bool _finishCutsceneActionOnPickUp = false;

	protected void Awake()
	{
		_timeDuringBite = Random.Range(3f, 6f);
		// Only enabled dragons take the goblin king singleton.
		if (enabled)
			goblinKing = GoblinKing.instance;
	}

	protected override void Start()
	{
		// A disabled dragon skips nest binding, its start message and its setup.
		if (!enabled)
			return;
		
		base.Start();
		Messenger.instance.Publish("dragon", new Message(this, "start"));
		if (nest && nest.limitBillboard)
		{
			GetComponentInChildren<Billboard>().dampenAmount = 0.5f;
		}
		transform.position = nest.transform.position + new Vector3(0, 0.8f, 2.5f);
		animator = GetComponentInChildren<Animator>();
		_audioSource = GetComponent<AudioSource>();

		if (goblinKing.attackingDragons < 6)
		{
			action = 2;
		}
	}

	void Update()
	{
		_distanceFlyPoint = Vector3.Distance(transform.position, flyPoint);
		// Caps attackers at 6; later dragons fall back to plain flying.
		if (goblinKing.attackingDragons >= 6 && action == 2)
		{
			action = 0;
		}
		// An unflipped sprite faces +x. The sprite is flipped whenever flyPoint lies on the other
		// side. In attack mode flyPoint is rewritten later in the frame, so this check uses the
		// previous frame's point.
		if (_isSpriteFlipped && transform.position.x < flyPoint.x || !_isSpriteFlipped && transform.position.x > flyPoint.x)
		{
			FlipSprite();
		}
		switch (action)
		{
			case 0: // Fly
				_speedFly = 15f;
				FlyToPoint();
				break;

			case 1: // Carry
				_speedFly = 15f;

				if (!_stickmanAttached)
				{
					// flyPoint is 2 units above the stickman. Within 0.5 the dragon grabs them,
					// switches to flying and aims 5 units above where they stood. For a stickman
					// at y=1 it approaches y=3 and then climbs to y=6.
					_distancePickup = Vector3.Distance(transform.position, flyPoint);
					if (_distancePickup < 0.5f)
					{
						AttachStickman();
						action = 0;
						flyPoint = stickmanToCarry.transform.position;
						flyPoint.y += 5;
					}
					else
					{
						FlyToPoint();
					}
				}
				break;

			case 2: // Attack
				_speedFly = 30f;
				AttackGoblinKing();
				break;
		}

		if (_stickmanAttached)
		{
			// Pins the carried stickman at the offset captured in AttachStickman.
			stickmanToCarry.transform.position = pickUpPoint.transform.position + _stickmanOffset;
		}
	}

	public void FlipSprite()
	{
		// Negates the x scale of the animator's transform and reads the flag back from the sign,
		// so the flag cannot drift from the actual scale.
		animator.transform.localScale = new Vector3(-animator.transform.localScale.x, animator.transform.localScale.y, animator.transform.localScale.z);
		_isSpriteFlipped = animator.transform.localScale.x < 0;
	}

	public void AttachStickman()
	{
		_stickmanAttached = true;
		animator.SetBool("Carry", true);
		stickmanToCarry.rigidbody.useGravity = false;
		stickmanToCarry.SetIsKinematic(true);
		stickmanToCarry.PlayVoice(StickmanVoice.Panic);
		_stickmanOffset = stickmanToCarry.transform.position - pickUpPoint.transform.position;

		// Lets a cutscene that asked for it continue as soon as the grab happens.
		if (_finishCutsceneActionOnPickUp)
		{
			FinishCutsceneAction();
		}
	}

	/// <summary>
	/// Clears both request flags so a cutscene action is reported finished once.
	/// </summary>
	public void FinishCutsceneAction()
	{
		CutsceneController.instance.FinishAction();
		_finishCutsceneActionOnPickUp = false;
		_finishCutsceneActionOnFlyTo = false;
	}

	/// <summary>
	/// Drops the stickman and returns to flying toward whatever flyPoint currently holds.
	/// </summary>
	public void DetachStickman()
	{
		_stickmanAttached = false;
		animator.SetBool("Carry", false);
		stickmanToCarry.rigidbody.useGravity = true;
		stickmanToCarry.SetIsKinematic(false);
		action = 0;
	}

	public void FlyToPoint()
	{
		// The float.Epsilon check means arrival only on the exact point. MoveTowards reaches it
		// exactly, so the cutscene is told in the same frame the dragon lands. If the dragon is
		// already there, it is told on the next call.
		if ((transform.position - flyPoint).sqrMagnitude > float.Epsilon)
		{
			transform.position = Vector3.MoveTowards(transform.position, flyPoint, _speedFly * Time.deltaTime);
			if (_finishCutsceneActionOnFlyTo && (transform.position - flyPoint).sqrMagnitude <= float.Epsilon)
			{
				FinishCutsceneAction();
			}
		}
		else if (_finishCutsceneActionOnFlyTo)
		{
			FinishCutsceneAction();
		}
	}

	/// <summary>
	/// Forces fly mode, so this cancels carrying or attacking.
	/// </summary>
	public void SetFlyPoint(Vector3 point, bool needFinishCutsceneAction = false)
	{
		action = 0;
		flyPoint = point;
		_finishCutsceneActionOnFlyTo = needFinishCutsceneAction;
	}

	public void TargetStickmanToCarry(Stickman stickman, bool needFinishCutsceneAction = false)
	{
		stickmanToCarry = stickman;
		action = 1;
		flyPoint = stickman.transform.position;
		flyPoint.y += 2;
		_finishCutsceneActionOnPickUp = needFinishCutsceneAction;
	}

	/// <summary>
	/// Runs in two phases. Fly-in moves straight up or down to the target's height and depth,
	/// keeping x. Within 0.5 it starts the attack and bumps the king's count. The attack phase then
	/// closes on the exact target, roars once, and bites on a repeating timer while within 0.5.
	/// </summary>
	public void AttackGoblinKing()
	{
		flyPoint = new Vector3(transform.position.x, attackTarget.position.y, transform.position.z);
		if (!_isSpriteFlipped)
		{
			// Targets with these names are approached with the sprite flipped.
			if (attackTarget.name == "DragonAttack2" || attackTarget.name == "DragonAttack4" || attackTarget.name == "DragonAttack6")
			{
				FlipSprite();
			}
		}

		if (_isAttack)
		{
			flyPoint = attackTarget.position;
			if (!_hasRoared)
			{
				_hasRoared = true;
				_audioSource.PlayOneShot(dragonRoar, 1f);
			}
			if (Vector3.Distance(transform.position, attackTarget.position) > 0.5f)
			{
				FlyToPoint();
			}
			else
			{
				// The timer only runs while in range, so the first bite comes a full interval
				// after arrival. With an interval of 4.2 it fires every 4.2 seconds.
				_timerBite += Time.deltaTime;
				if (_timerBite >= _timeDuringBite)
				{
					_timerBite = 0;
					animator.SetTrigger("Attack");
				}
				// DragonAttack5 turns the sprite back to unflipped once in range.
				if (_isSpriteFlipped && attackTarget.name == "DragonAttack5")
				{
					FlipSprite();
				}
			}
		}
		else if (_isFlyIn)
		{
			flyPoint = new Vector3(transform.position.x, attackTarget.position.y, attackTarget.position.z);
			_distanceFlyPoint = Vector3.Distance(transform.position, flyPoint);
			if (_distanceFlyPoint > 0.5f)
			{
				FlyToPoint();
			}
			else
			{
				_isFlyIn = false;
				_isAttack = true;
				animator.SetTrigger("Attack");
				// Runs once per dragon because _isFlyIn is then false.
				goblinKing.attackingDragons++;
			}
		}
	}
}
