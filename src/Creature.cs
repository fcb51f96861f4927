/*
 * Update runs one branch per frame, chosen by currentAction. Dying counts down to DeathComplete,
 * Frozen counts down to OnThaw, and any other state but Dead runs UpdateAlive, which subclasses
 * extend. UpdateAlive calls PlayerJustSighted once each time Player.instance comes within
 * sightRange. Die and OnIced start the two countdowns, and OnIced also saves the current action
 * and the renderer colours for OnThaw to restore.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of every creature: each frame it counts down its dying or its freeze, or, alive, watches for
/// the player within its sight range.
/// </summary>
public class Creature : MonoBehaviour
{
	public CreatureAction currentAction = CreatureAction.None;
	public CreatureAction preFreezeAction = CreatureAction.None;
	public Animator animator;
	public float health;
	public float maxHealth = 3f;
	public bool checkLiquids = false;
	public Collider collider;
	public Vector3 iceCubeOffset;
	public float sightRange = 15f;
	public float freezeTime = 5f;
	public float deathTime = 1f;

	protected bool _playerSighted = false;
	protected bool _shouldThaw = false;
	protected GameObject _iceCube;
	protected List<Renderer> _renderers;
	protected AudioSource _audioSource;
	protected AnimatorAudio _animatorAudio;
	protected DamageOnCollideTrigger _damageOnCollideTrigger;

	List<Color> _colors = new List<Color>();
	float _freezeTimer;
	float _deathTimer;

	protected virtual void Awake()
	{
		animator = GetComponentInChildren<Animator>();
		collider = GetComponent<Collider>();
		_renderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
		_audioSource = GetComponentInChildren<AudioSource>();
		_animatorAudio = GetComponentInChildren<AnimatorAudio>();
		_damageOnCollideTrigger = GetComponentInChildren<DamageOnCollideTrigger>();
		// Health starts at maxHealth here, so changing maxHealth after Awake leaves health as it
		// was.
		health = maxHealth;
	}

	protected virtual void Update()
	{
		if (currentAction == CreatureAction.Dying)
		{
			_deathTimer -= Time.deltaTime;
			// A deathTime of 0 finishes on the first Update after Die.
			if (_deathTimer <= 0f)
			{
				DeathComplete();
			}
		}
		else if (currentAction == CreatureAction.Frozen)
		{
			_freezeTimer -= Time.deltaTime;
			// With the default freezeTime of 5 s and frames of 1/30 s, the thaw comes after about
			// 150 frames.
			if (_freezeTimer <= 0f)
			{
				_shouldThaw = true;
				OnThaw();
			}
		}
		else if (currentAction != CreatureAction.Dead)
		{
			UpdateAlive();
		}
	}

	protected virtual void UpdateAlive()
	{
		if (Vector3.Distance(Player.instance.transform.position, transform.position) <= sightRange)
		{
			UpdatePlayerInSight();
		}
		else
		{
			// Clearing the flag when the player leaves range makes the next approach count as a
			// fresh sighting.
			_playerSighted = false;
		}
	}

	public virtual void UpdatePlayerInSight()
	{
		if (!_playerSighted)
		{
			_playerSighted = true;
			PlayerJustSighted();
		}
	}

	public virtual void PlayerJustSighted()
	{
	}

	public virtual void Die()
	{
		currentAction = CreatureAction.Dying;
		_deathTimer = deathTime;
		HeartSpawner heartSpawner = GetComponent<HeartSpawner>();
		if (heartSpawner)
		{
			heartSpawner.TrySpawnHeart();
		}
	}

	public virtual void DeathComplete()
	{
		currentAction = CreatureAction.Dead;
		Destroy(gameObject);
	}

	/// <summary>
	/// Freezes for freezeTime inside a blank ice cube at iceCubeOffset, tinted ice blue.
	/// </summary>
	public virtual void OnIced()
	{
		preFreezeAction = currentAction;
		currentAction = CreatureAction.Frozen;
		_freezeTimer = freezeTime;
		// The ice cube is made once and reused, and it is reactivated on every freeze.
		if (!_iceCube)
		{
			_iceCube = new GameObject("IceCube");
			_iceCube.transform.parent = transform;
		}
		_iceCube.transform.localPosition = iceCubeOffset;
		_iceCube.SetActive(true);
		// Colours are saved in _renderers order and OnThaw restores them by index, so that list
		// must not change while frozen.
		_colors = _renderers.ConvertAll(r => r.material.color);
		foreach (Renderer r in _renderers)
		{
			r.material.color = new Color(0.6f, 0.85f, 1f, 1f);
		}
	}

	protected virtual void OnThaw()
	{
		currentAction = preFreezeAction;
		for (int i = 0; i < _renderers.Count; i++)
		{
			_renderers[i].material.color = _colors[i];
		}
		_iceCube.SetActive(false);
		_shouldThaw = false;
	}
}
