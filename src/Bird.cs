/*
 * Lets a bird that waits beside its nest fly the player from the nest's feather to a drop-off
 * point. Update watches the nest's main feather and its extra feathers, and when the player stands
 * on one it starts the PickupStickman coroutine. That coroutine flies out above the player and
 * descends, then hurts the player. If the player survives, it carries them to the drop-off and
 * flies home. The _pickingUp flag is shared by both methods so only one flight runs at a time.
 * _stickmanAttached tells Update to pin the player to the bird's pickup point each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bird : Hatchable
{
	public Transform pickUpPoint;

	public AudioClip soundGrab;
	public AudioClip soundDrop;
	public AudioClip swoopDown;

	public float flightSpeed = 3f;
	public float dropHeight = 7f;

	Animator _anim;
	bool _stickmanAttached = false;
	Vector3 _stickmanOffset;
	Vector3 _pickUpOffset = new Vector3(0f, 5f, 0f); // Bird will drop stickman at at this height offset from the pickup spot
	Vector3 _landPos;

	protected AudioSource _audioSource;
	bool _pickingUp = false;

	protected override void Start()
	{
		base.Start();
		if (nest.limitBillboard)
		{
			GetComponentInChildren<Billboard>().dampenAmount = 0.5f;
		}
		// The landing spot is offset from the nest, so a nest at (10,0,0) gives (10,0.8,2.5). It
		// is both the spawn position and the last waypoint of every return flight.
		_landPos = nest.transform.position + new Vector3(0, 0.8f, 2.5f);
		transform.position = _landPos;
		_anim = GetComponentInChildren<Animator>();
		_audioSource = GetComponentInChildren<AudioSource>();
		SetFacing(nest.feather.transform.position);
		nest.feather.Activate();
		if (nest.extraFeathers.Length != 0)
		{
			foreach (Feather feather in nest.extraFeathers)
			{
				feather.Activate();
			}
		}
	}

	void Update()
	{
		if (nest)
		{
			// Guarded so a player still standing on a feather cannot start a second overlapping
			// flight, nor a dead player a new one.
			if (!_pickingUp && !Player.instance.isDead)
			{
				if (nest.feather && nest.feather.playerIsPresent)
				{
					StartCoroutine(PickupStickman());
				}
				else if (nest.extraFeathers.Length != 0)
				{
					foreach (Feather feather in nest.extraFeathers)
					{
						if (feather.playerIsPresent)
						{
							StartCoroutine(PickupStickman());
							break;
						}
					}
				}
			}

			if (_stickmanAttached)
			{
				// Uses the offset captured at the moment of the grab, so the player keeps their
				// position relative to the claws instead of snapping onto the pickup point.
				Player.instance.transform.position = pickUpPoint.transform.position + _stickmanOffset;
			}
		}
	}

	/// <summary>
	/// Clears the nest's back-reference that Hatchable.Start set.
	/// </summary>
	public void DetachFromNest()
	{
		nest.hatchable = null;
	}

	public IEnumerator PickupStickman()
	{
		_pickingUp = true;
		MainCamera.instance.StartCinematic(transform, new Vector3(0, 4, 0), 0.8f, false, true, true);
		MainCamera.instance.preventDamage = false;
		GameScreen.instance.HideGameUI();
		_anim.SetBool("Flying", true);

		yield return new WaitForSeconds(1f);

		// Captured once, so if the player moves during the outward flight the bird still flies to
		// where they stood.
		Vector3 direction = Player.instance.transform.position + _pickUpOffset;
		// Outward path: rise 5 units above the bird's start, pass the optional mid point, go above
		// the player, then descend dropHeight. For a player at (20,0,0) and dropHeight 7, the last
		// two points are (20,5,0) and (20,-2,0).
		var waypoints = new List<Vector3> {
				transform.position + _pickUpOffset
			};

		if (nest.midPoint)
		{
			waypoints.Add(nest.midPoint.position);
		}

		waypoints.Add(direction);
		waypoints.Add(direction + Vector3.down * dropHeight);

		for (int i = 0; i < waypoints.Count; i++)
		{
			var waypoint = waypoints[i];
			SetFacing(waypoint);

			// MoveTowards never overshoots, so the bird ends each leg exactly on the waypoint. At
			// flightSpeed 3 and 60 fps it moves 0.05 units a frame.
			while ((transform.position - waypoint).magnitude > 0.1f)
			{
				transform.position = Vector3.MoveTowards(transform.position, waypoint, flightSpeed * Time.deltaTime);
				yield return null;
			}
		}
		// The list is emptied so the carry leg can reuse it.
		waypoints.Clear();

		// If this hit kills the player, the flight ends here: camera, UI and the flag are restored
		// and the bird stays where it is.
		Player.instance.Hurt(0.5f, DamageSource.Bird);
		if (Player.instance.isDead)
		{
			if (nest.midPoint)
			{
				direction = nest.midPoint.position;
			}
			MainCamera.instance.EndCinematic(true);
			_anim.SetBool("Flying", false);
			MainCamera.instance.followPlayer = true;
			GameScreen.instance.ShowGameUI();
			_pickingUp = false;
			yield break;
		}

		_stickmanAttached = true;
		nest.feather.Activate();
		if (nest.extraFeathers.Length != 0)
		{
			foreach (Feather feather in nest.extraFeathers)
			{
				feather.Activate();
			}
		}
		// Gravity and physics are turned off so nothing fights Update, which overwrites the
		// player's position every frame.
		Player.instance.rigidbody.useGravity = false;
		Player.instance.SetIsKinematic(true);
		_anim.SetBool("Carrying", true);
		_stickmanOffset = Player.instance.transform.position - pickUpPoint.transform.position;
		_audioSource.PlayOneShot(soundGrab);

		// Carry path: back up to the point above the pickup, through the mid point, to 5 units
		// above the drop-off.
		waypoints.Add(direction);
		if (nest.midPoint)
		{
			waypoints.Add(nest.midPoint.position);
		}
		waypoints.Add(nest.dropOff.position + _pickUpOffset);

		for (int i = 0; i < waypoints.Count; i++)
		{
			var waypoint = waypoints[i];
			SetFacing(waypoint);

			while ((transform.position - waypoint).magnitude > 0.1f)
			{
				transform.position = Vector3.MoveTowards(transform.position, waypoint, flightSpeed * Time.deltaTime);
				yield return null;
			}
		}

		// The player is released at that height and falls the 5 units under restored gravity.
		Player.instance.rigidbody.useGravity = true;
		Player.instance.SetIsKinematic(false);
		_stickmanAttached = false;
		_anim.SetBool("Carrying", false);
		_audioSource.PlayOneShot(soundDrop, 1f);
		// Presence flags are cleared so that when _pickingUp goes false, Update does not act on a
		// presence from before the flight.
		if (nest.feather)
		{
			nest.feather.playerIsPresent = false;
		}
		if (nest.extraFeathers.Length != 0)
		{
			foreach (Feather feather in nest.extraFeathers)
			{
				feather.playerIsPresent = false;
			}
		}

		waypoints.Clear();
		waypoints.Add(nest.transform.position + _pickUpOffset);
		waypoints.Add(_landPos);
		for (int i = 0; i < waypoints.Count; i++)
		{
			var waypoint = waypoints[i];
			SetFacing(waypoint);

			while ((transform.position - waypoint).magnitude > 0.1f)
			{
				transform.position = Vector3.MoveTowards(transform.position, waypoint, flightSpeed * Time.deltaTime);
				yield return null;
			}
		}

		_anim.SetBool("Flying", false);
		MainCamera.instance.followPlayer = true;
		MainCamera.instance.EndCinematic(true);
		GameScreen.instance.ShowGameUI();
		// Reset last, so Update cannot start another flight until the bird has landed.
		_pickingUp = false;
	}

	/// <summary>
	/// Faces the bird by mirroring its x scale: a target with x at or left of the bird gives scale
	/// (-1,1,1). Targets within 0.1 in x keep the current facing, so purely vertical legs do not
	/// flip it. For a bird at x=5, target 5.05 leaves it unchanged and target 3 mirrors it.
	/// </summary>
	public void SetFacing(Vector3 target)
	{
		if (Mathf.Abs(transform.position.x - target.x) < 0.1f)
		{
			// Ignore small movements
			return;
		}

		if (target.x <= transform.position.x)
		{
			transform.localScale = new Vector3(-1, 1, 1);
		}
		else
		{
			transform.localScale = new Vector3(1, 1, 1);
		}
	}
}
