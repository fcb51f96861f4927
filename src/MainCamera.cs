/*
 * LateUpdate runs after every Update has moved things. It places the camera at Player.instance
 * plus playerOffset or, during a cinematic, at the target plus the cinematic's offset.
 */
using UnityEngine;

/// <summary>
/// Follows the player, or during a cinematic the cinematic's target.
/// </summary>
public class MainCamera : MonoBehaviour
{
	public static MainCamera instance;

	public bool followPlayer = true;
	public bool preventDamage = false;
	public Vector3 playerOffset = new Vector3(0f, 10f, -15f);

	Transform _target;
	Vector3 _targetOffset;

	void Awake()
	{
		instance = this;
	}

	public void StartCinematic(Transform target, Vector3 offset, float transitionTime, bool instant, bool preventDamage, bool followTarget)
	{
		followPlayer = false;
		// Without followTarget no target is kept, so the camera holds still.
		_target = followTarget ? target : null;
		_targetOffset = offset;
		this.preventDamage = preventDamage;
	}

	public void EndCinematic(bool returnToPlayer)
	{
		_target = null;
		preventDamage = false;
		// EndCinematic(false) also leaves the camera still until followPlayer is set again.
		followPlayer = returnToPlayer;
	}

	void LateUpdate()
	{
		if (followPlayer && Player.instance)
		{
			transform.position = Player.instance.transform.position + playerOffset;
		}
		else if (_target)
		{
			transform.position = _target.position + _targetOffset;
		}
	}
}
