/*
 * Runs a boss frog as a state machine keyed on currentAction inside UpdateAlive. Each action's
 * logic runs only once a delay timer, reset by SetCurrentAction, has elapsed. SetCurrentAction
 * clears the state shared between actions and prepares per-action values from its value argument.
 * SetNextAction only queues an action, and ApplyNextAction promotes the queued action when it
 * differs from the current one. The frog hops toward the player, drops in from above, leaps back
 * to its origin before a warning period, and licks with its tongue. A lick that reaches a frozen
 * weather pole pulls the frog onto it, where the frog dies. Shadow and facing update every frame,
 * and freezing and thawing reset the tongue and reschedule.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBossFrog : Enemy
{
	protected override void Awake()
	{
		base.Awake();
		this.health = 9999f;
		this.renderer = base.GetComponent<Renderer>();
		this._originalPosition = base.transform.position;
		// The shadow starts fully transparent; GroundShadow raises its alpha only as the frog
		// rises.
		this.shadow.material.color = new Color(0f, 0f, 0f, 0f);
		this._shadowY = this.shadow.transform.position.y;
		this._shadowScale = this.shadow.transform.localScale;
		// This resting height gap is the baseline at which GroundShadow keeps the shadow invisible
		// and at full size.
		this._shadowBaseDist = Mathf.Abs(base.transform.position.y - this.shadow.transform.position.y);
		this._tongueTipOriginalLocal = this.tongueTip.transform.localPosition;
		// Removing the shadow keeps whatever the base class does across _renderers away from it.
		this._renderers.Remove(this.shadow);
	}

	protected override void UpdateAlive()
	{
		if (this.checkLiquids && Liquids.instance)
		{
			Liquids.instance.CheckCollision(this);
		}
		// While the delay runs, no action logic executes, but the shadow and facing still update
		// below.
		if (this._delayCounter < this._delayTime)
		{
			this._delayCounter += Time.deltaTime;
		}
		else
		{
			switch (this.currentAction)
			{
			case CreatureAction.None:
				if (this._nextAction != CreatureAction.None)
				{
					this.ApplyNextAction();
				}
				break;
			case CreatureAction.Transforming:
			case CreatureAction.Frozen:
			case CreatureAction.Patroling:
			case CreatureAction.Guarding:
				break;
			case CreatureAction.Chasing:
			{
				// Each hop cycle works like this. From 0 to _hopWarmUp (0.083 s), the frog holds
				// still after the Hop trigger with its collider off. It then travels until
				// _hopPursueTime (0.583 s). After that, it waits on the ground until hopCycleTime.
				this._hopCycleCounter += Time.deltaTime;
				if (this._hopCycleCounter < this._hopPursueTime)
				{
					if (!this._animSet)
					{
						this._animSet = true;
						this.animator.SetTrigger("Hop");
						this.collider.enabled = false;
					}
					if (this._hopCycleCounter > this._hopWarmUp)
					{
						// At a counter of 0.333, t = (0.333 - 0.083) / 0.5 = 0.5, so the frog is
						// midway and at the arc's 5-unit peak.
						float t = (this._hopCycleCounter - this._hopWarmUp) / (this._hopPursueTime - this._hopWarmUp);
						Vector3 hopPosition = Vector3.Lerp(this._hopStart, this._hopEnd, t);
						hopPosition.y += Mathf.Sin(t * Mathf.PI) * 5f;
						base.transform.position = hopPosition;
					}
				}
				else
				{
					Vector3 position = base.transform.position;
					position.y = this._originalPosition.y;
					base.transform.position = position;
					// Any queued action that differs from Chasing, None included, ends the hopping
					// here.
					if (!this.ApplyNextAction())
					{
						if (!this.collider.enabled)
						{
							this.collider.enabled = true;
						}
						if (this._hopCycleCounter >= this.hopCycleTime)
						{
							this.SetupHop();
						}
					}
				}
				break;
			}
			case CreatureAction.Appearing:
			{
				this._leapCounter += Time.deltaTime;
				// Lerp clamps t at 1, so overshooting _appearTime leaves the frog at
				// _originalPosition.
				base.transform.position = Vector3.Lerp(this._leapStart, this._originalPosition, this._leapCounter / this._appearTime);
				if (!this._fallSoundPlayed)
				{
					this._fallSoundPlayed = true;
					this._audioSource.PlayOneShot(this.fallSound);
				}
				// The Land trigger fires 0.4 s before arrival, so the landing animation lines up
				// with touchdown.
				if (this._leapCounter > this._appearTime - 0.4f && !this._landing)
				{
					this._landing = true;
					this.animator.SetTrigger("Land");
				}
				if (this._leapCounter > this._appearTime)
				{
					this.animator.SetTrigger("Tell");
					// The 3 s delay passes before None can promote a queued action.
					this.SetCurrentAction(CreatureAction.None, 3f);
				}
				break;
			}
			case CreatureAction.Special1:
			case CreatureAction.Special2:
				if (!this._animSet)
				{
					this.animator.SetTrigger("Leap");
					this._animSet = true;
				}
				if (this._leaping)
				{
					this._leapCounter += Time.deltaTime;
					// With _leapTime at 2.5 s, the rise takes 1.1 s to _leapMid and the fall takes
					// 1.4 s back to the origin.
					float riseTime = this._leapTime * 0.44f;
					if (this._leapCounter < riseTime)
					{
						base.transform.position = Vector3.Lerp(this._leapStart, this._leapMid, this._leapCounter / riseTime);
					}
					else
					{
						if (!this._fallSoundPlayed)
						{
							this._fallSoundPlayed = true;
							this._audioSource.PlayOneShot(this.fallSound);
						}
						base.transform.position = Vector3.Lerp(this._leapMid, this._originalPosition, (this._leapCounter - riseTime) / (this._leapTime - riseTime));
						// The collider comes back only near touchdown, at 2.1 s, so the frog
						// cannot be hit in the air.
						if (this._leapCounter > this._leapTime - 0.4f && !this._landing)
						{
							this._landing = true;
							this.collider.enabled = true;
							this.animator.SetTrigger("Land");
						}
					}
					if (this._leapCounter > this._leapTime)
					{
						Vector3 landedPosition = base.transform.position;
						landedPosition.y = this._originalPosition.y;
						base.transform.position = landedPosition;
						this._leaping = false;
						this._landing = false;
					}
				}
				else if (this._needWarning)
				{
					this._warningCounter += Time.deltaTime;
					if (this._warningCounter > this._warningTime - 1f)
					{
						// Once set in the warning's last second, the pole target stays latched;
						// SetCurrentAction keeps it when switching to Attack1.
						if (!this._targetWeatherPole && this.currentAction == CreatureAction.Special1)
						{
							this._targetWeatherPole = (Vector3.Distance(Player.instance.transform.position, this.weatherPole.transform.position) < 7.5f);
						}
						if (this._warningCounter > this._warningTime)
						{
							this._needWarning = false;
							this.animator.SetTrigger("Tell");
							if (this.currentAction == CreatureAction.Special1)
							{
								// Only Special1 queues the lick; Special2 falls through to
								// whatever was queued before.
								this.SetNextAction(CreatureAction.Attack1, 0f);
							}
						}
					}
				}
				else if (!this._shouldThaw)
				{
					// Promotion waits while the base class's _shouldThaw flag is set.
					this.ApplyNextAction();
				}
				break;
			case CreatureAction.Special3:
				// The frog is pulled at 20 units/s while the tongue tip stays pinned to the pole,
				// which makes the tongue stretch.
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.weatherPole.lickTarget.position, 20f * Time.deltaTime);
				this.tongueTip.transform.position = this.weatherPole.lickTarget.position;
				this.tongueAnchor.transform.position = this.tongueAnchorPos.position;
				if (Vector3.Distance(base.transform.position, this.weatherPole.lickTarget.position) < 0.25f)
				{
					this.weatherPole.OnHit();
					this.tongueTip.enabled = false;
					this.tongueAnchor.enabled = false;
					// IsDisabled treats Special3 as disabled, so no queued action can interrupt
					// this pull before Die.
					this.Die();
				}
				break;
			case CreatureAction.Attack1:
			{
				this.animator.SetBool("Attacking", true);
				if (!this.tongueTip.enabled)
				{
					this.tongueTip.enabled = true;
				}
				if (!this.tongueAnchor.enabled)
				{
					this.tongueAnchor.enabled = true;
				}
				this.tongueAnchor.transform.position = this.tongueAnchorPos.position;
				this._lickCounter += Time.deltaTime;
				// With a _lickTime of 0.85 s, the tongue goes out over 0.425 s and back over 0.425
				// s.
				float halfLickTime = this._lickTime / 2f;
				if (this._lickCounter < halfLickTime)
				{
					this.tongueTip.transform.position = Vector3.Lerp(this._lickStart, this._lickTarget, this._lickCounter / halfLickTime);
				}
				else
				{
					this.tongueTip.transform.position = Vector3.Lerp(this._lickTarget, this._lickStart, (this._lickCounter - halfLickTime) / halfLickTime);
					// The tongue is hidden once it is back within 1 unit of its start (squared
					// distance under 1).
					if ((this.tongueTip.transform.position - this._lickStart).sqrMagnitude < 1f)
					{
						this.tongueAnchor.enabled = false;
						this.tongueTip.enabled = false;
					}
				}
				// The pull onto the pole happens only if the pole is frozen and the tip comes
				// within 1 unit of the pole's lick point.
				if (this._targetWeatherPole && this.weatherPole.frozen && Vector3.Distance(this.tongueTip.transform.position, this.weatherPole.lickTarget.position) < 1f)
				{
					this.SetCurrentAction(CreatureAction.Special3, 0f);
				}
				if (this._lickCounter > this._lickTime && !this.ApplyNextAction())
				{
					this.animator.SetBool("Attacking", false);
					this._nextAction = CreatureAction.None;
					this.currentAction = CreatureAction.None;
				}
				break;
			}
			default:
				break;
			}
		}
		this.GroundShadow();
		this.SetFacing();
	}

	public void SetFacing()
	{
		// A difference of zero leaves the current facing as it is.
		float targetSide = 0f;
		if (this.currentAction == CreatureAction.Special3)
		{
			targetSide = this.weatherPole.transform.position.x - base.transform.position.x;
		}
		else
		{
			targetSide = Player.instance.transform.position.x - base.transform.position.x;
		}
		if ((targetSide > 0f && base.transform.localScale.x < 0f) || (targetSide < 0f && base.transform.localScale.x > 0f))
		{
			Vector3 localScale = base.transform.localScale;
			localScale.x = -localScale.x;
			base.transform.localScale = localScale;
		}
	}

	public void SetNextAction(CreatureAction action, float value = 0f)
	{
		this._nextAction = action;
		this._nextActionValue = value;
	}

	public bool ApplyNextAction()
	{
		// While frozen, nothing is promoted; thawing, handled by the base class, has to change the
		// action first.
		if (this.currentAction == CreatureAction.Frozen)
		{
			return false;
		}
		// An equal action returns false instead of restarting, so the queue does not reset the
		// current action every frame.
		if (this._nextAction != this.currentAction)
		{
			this.SetCurrentAction(this._nextAction, this._nextActionValue);
			return true;
		}
		return false;
	}

	public void SetCurrentAction(CreatureAction action, float value = 0f)
	{
		if (this.IsDisabled())
		{
			return;
		}
		// The shared reset runs before the switch, so each action starts with the tongue hidden,
		// animations re-armed and the fall sound re-enabled.
		this.tongueAnchor.enabled = false;
		this.tongueTip.enabled = false;
		this._animSet = false;
		// Attack1 keeps a pole target that Special1 latched during its warning.
		if (action != CreatureAction.Attack1)
		{
			this._targetWeatherPole = false;
		}
		this._landing = false;
		this.currentAction = action;
		this._delayCounter = 0f;
		this._fallSoundPlayed = false;
		this.animator.SetBool("Attacking", false);
		switch (this.currentAction)
		{
		case CreatureAction.None:
			this._delayTime = value;
			break;
		case CreatureAction.Chasing:
			this._delayTime = value;
			this.SetupHop();
			break;
		case CreatureAction.Hiding:
			// The 50-unit rise gives Appearing a point above to fall from, since it lerps down
			// from the current position.
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y + 50f, base.transform.position.z);
			break;
		case CreatureAction.Appearing:
			this.collider.enabled = false;
			this.animator.SetTrigger("Leap");
			this._animSet = true;
			this._leapCounter = 0f;
			this._leapStart = base.transform.position;
			this._appearTime = value;
			break;
		case CreatureAction.Special1:
		case CreatureAction.Special2:
			this.collider.enabled = false;
			// Zeroing the delay counter above makes the leap begin 0.5 s after this call.
			this._delayTime = 0.5f;
			this._leapCounter = 0f;
			this._leaping = true;
			this._leapStart = base.transform.position;
			// The peak sits three quarters of the way from the start to the origin, raised 50
			// units.
			this._leapMid = Vector3.Lerp(this._leapStart, this._originalPosition, 0.75f);
			this._leapMid.y = this._leapMid.y + 50f;
			this._warningCounter = 0f;
			this._warningTime = value;
			this._needWarning = true;
			break;
		case CreatureAction.Special3:
			this._delayTime = 0.25f;
			this.animator.SetTrigger("Stuck");
			this.animator.SetBool("OnPole", true);
			this._animSet = true;
			this.tongueAnchor.enabled = true;
			this.tongueTip.enabled = true;
			break;
		case CreatureAction.Attack1:
			this._delayTime = 0.25f;
			this._lickStart = this.tongueTip.transform.position;
			this._lickTarget = Player.instance.transform.position;
			if (Vector3.Distance(this._lickTarget, this.weatherPole.transform.position) < 8f)
			{
				this._lickTarget = this.weatherPole.lickTarget.position;
				this._targetWeatherPole = true;
			}
			// The tip always travels exactly _lickMaxDistance (20) along the aim, so a player 5
			// units away still gets a 20-unit lick. If the target equals the start, the direction
			// normalizes to zero and the tip stays put.
			this._lickTarget = this._lickStart + (this._lickTarget - this._lickStart).normalized * this._lickMaxDistance;
			this._lickCounter = 0f;
			break;
		}
	}

	public void SetupHop()
	{
		this._hopCycleCounter = 0f;
		this._hopStart = base.transform.position;
		// The hop length is speed × 0.583 s; with a speed of 12, each hop covers 7 units.
		this._hopEnd = this._hopStart + (Player.instance.transform.position - this._hopStart).normalized * (this.speed * this._hopPursueTime);
		this._hopEnd.y = this._hopStart.y;
		Vector3 position = this.weatherPole.transform.position;
		position.y = this._hopStart.y;
		if (Vector3.Distance(this._hopEnd, position) < 2.5f)
		{
			// The end point is pushed 2.5 units further from the pole; an end 1 unit from the
			// pole, in line with it, lands 3.5 units away.
			this._hopEnd += (position - this._hopEnd).normalized * -2.5f;
			this._hopEnd.y = this._hopStart.y;
		}
		this._animSet = false;
	}

	public void GroundShadow()
	{
		Vector3 position = this.shadow.transform.position;
		position.y = this._shadowY;
		this.shadow.transform.position = position;
		float height = Mathf.Abs(base.transform.position.y - this.shadow.transform.position.y);
		// The alpha ramps over 4 units and caps at 0.125, reached 0.5 units above the resting gap.
		float alpha = Mathf.Clamp((height - this._shadowBaseDist) / 4f, 0f, 0.125f);
		// The material color is rewritten only when the alpha changes.
		if (alpha != this._lastShadowAlpha)
		{
			this.shadow.material.color = new Color(0f, 0f, 0f, alpha);
		}
		// The scale shrinks linearly, to half at 10 units off rest and to zero from 20 units on.
		float scale = Mathf.Clamp(1f - Mathf.Abs(height - this._shadowBaseDist) / 20f, 0f, 1f);
		this.shadow.transform.localScale = this._shadowScale * scale;
		this._lastShadowAlpha = alpha;
	}

	public bool IsDisabled()
	{
		return this.currentAction == CreatureAction.Dying || this.currentAction == CreatureAction.Dead || this.currentAction == CreatureAction.Special3;
	}

	public override void OnIced()
	{
		base.OnIced();
		this.tongueAnchor.enabled = false;
		this.tongueTip.enabled = false;
		this.tongueTip.transform.localPosition = this._tongueTipOriginalLocal;
		// A lick cut off by freezing is dropped rather than resumed; any other interrupted action
		// is queued again.
		if (this.preFreezeAction == CreatureAction.Attack1)
		{
			this._nextAction = CreatureAction.None;
		}
		else
		{
			this._nextAction = this.preFreezeAction;
		}
		this.preFreezeAction = CreatureAction.None;
		this._damageOnCollideTrigger.collider.enabled = false;
		if (this.bossFrogController)
		{
			// The controller is told to skip ahead to its leap after each freeze.
			this.bossFrogController.SkipToLeap();
		}
	}

	protected override void OnThaw()
	{
		base.OnThaw();
		base.StartCoroutine(this.WaitEnableDamageTrigger());
		// Both the action delay and the damage trigger wait 1.334 s after a thaw.
		this._delayTime = 1.334f;
		this._delayCounter = 0f;
	}

	private IEnumerator WaitEnableDamageTrigger()
	{
		yield return new WaitForSeconds(1.334f);
		// A frog frozen again meanwhile keeps it off until its next thaw.
		this._damageOnCollideTrigger.collider.enabled = this.currentAction != CreatureAction.Frozen;
	}

	public override void DeathComplete()
	{
		base.DeathComplete();
		if (this.bossFrogController)
		{
			// The controller is notified only after the base death sequence finishes.
			this.bossFrogController.RemoveDeadFrogs();
		}
	}

	public Renderer tongueTip;

	public Renderer tongueAnchor;

	public Transform tongueAnchorPos;

	public WeatherPole weatherPole;

	public Renderer shadow;

	public AudioClip fallSound;

	/// <summary>
	/// Only SetupHop reads this, to set the hop length.
	/// </summary>
	public float speed;

	public BossFrogController bossFrogController;

	/// <summary>
	/// This is the length of a whole hop cycle; the frog rests on the ground for the part after
	/// _hopPursueTime.
	/// </summary>
	public float hopCycleTime = 4f;

	private float _shadowY;

	private Vector3 _shadowScale;

	private float _shadowBaseDist;

	private float _lastShadowAlpha;

	private float _delayCounter;

	private float _delayTime;

	private float _hopCycleCounter;

	private float _hopPursueTime = 0.58333f;

	private float _hopWarmUp = 0.08333f;

	private Vector3 _hopStart;

	private Vector3 _hopEnd;

	private float _leapTime = 2.5f;

	private float _leapCounter;

	private bool _leaping;

	private bool _landing;

	private float _warningTime;

	private float _warningCounter;

	private bool _needWarning;

	private float _lickCounter;

	private float _lickTime = 0.85f;

	private float _lickMaxDistance = 20f;

	private Vector3 _lickStart;

	private Vector3 _lickTarget;

	private bool _targetWeatherPole;

	private Vector3 _leapStart;

	private Vector3 _originalPosition;

	private Vector3 _leapMid;

	private bool _fallSoundPlayed;

	private Vector3 _tongueTipOriginalLocal;

	private float _stuckDelayTime;

	private float _stuckDelayCounter;

	private CreatureAction _nextAction;

	private float _nextActionValue;

	private bool _animSet;

	public List<Transform> pattern1Points;

	public Renderer renderer;

	private float _appearTime;
}
