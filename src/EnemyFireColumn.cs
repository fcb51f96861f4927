/*
 * Runs a stationary fire hazard. It hurts the player every frame the player stands inside its
 * attack trigger, unless it is frozen, and it dies once its InteractableDestructable stops
 * allowing interaction. In DLC rooms, its death is saved under puzzleID, and Awake destroys the
 * object on later loads.
 */
using System;
using UnityEngine;

public class EnemyFireColumn : Creature
{
	public string puzzleID
	{
		get
		{
			if (DLCManager.instance && DLCManager.instance.isDLC)
			{
				// The ID combines room, object name and position, lower-cased, so moving or
				// renaming the object yields a different ID.
				return (DLCManager.instance.currentRoom + base.gameObject.name + base.transform.position.ToString()).ToLowerInvariant();
			}
			return string.Empty;
		}
	}

	protected override void Awake()
	{
		// The return skips base.Awake entirely for an object already recorded as completed.
		if (DLCManager.instance && DLCManager.instance.isDLC && SaveGameManager.instance.drawnBelowData.completedPuzzles.Contains(this.puzzleID))
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		base.Awake();
		this._musicController = MusicController.instance;
		this.animator = base.transform.GetComponentInChildren<Animator>();
		this._choppable = base.GetComponent<InteractableDestructable>();
		if (this._choppable)
		{
			this._choppable.maxHealth = (int)this.maxHealth;
		}
	}

	public void Hit()
	{
		this.animator.SetTrigger("Hit");
	}

	public void Explode()
	{
		this.animator.SetTrigger("Die");
		this.Die();
		this._choppable.enabled = false;
		this.flames.SetActive(false);
	}

	protected override void Update()
	{
		base.Update();
		if (this._choppable)
		{
			if (this.currentAction == CreatureAction.Dying || this.currentAction == CreatureAction.Dead)
			{
				return;
			}
			// Disabling the destructable right after Die ensures this branch fires only once.
			if (this._choppable.enabled && !this._choppable.enableInteraction)
			{
				this.Die();
				this._choppable.enabled = false;
				this.flames.SetActive(false);
			}
		}
		if (this.currentAction == CreatureAction.Frozen)
		{
			return;
		}
		if (this.attackTrigger.playerIsPresent)
		{
			// Damage is applied on every frame the player stays inside the trigger.
			Player.instance.Hurt(this.damage, DamageSource.FlameRock);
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
		// Sight is registered on the first call with no further checks, which triggers the combat
		// music once.
		if (!this._playerSighted)
		{
			this._playerSighted = true;
			this.PlayerJustSighted();
		}
	}

	public override void OnIced()
	{
		base.OnIced();
		if (this._animatorAudio)
		{
			this._animatorAudio.audioSource.Stop();
		}
	}

	public override void DeathComplete()
	{
		// The contains check keeps the ID from being added twice and flags the save only when it
		// is new.
		if (DLCManager.instance && DLCManager.instance.isDLC && !SaveGameManager.instance.drawnBelowData.completedPuzzles.Contains(this.puzzleID))
		{
			SaveGameManager.instance.DLCneedsToSave = true;
			SaveGameManager.instance.drawnBelowData.completedPuzzles.Add(this.puzzleID);
		}
		base.DeathComplete();
	}

	public FlamerockAttackTrigger attackTrigger;

	public GameObject flames;

	private InteractableDestructable _choppable;

	protected MusicController _musicController;

	public float damage = 1f;
}
