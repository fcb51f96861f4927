using UnityEngine;

/// <summary>
/// Turns its object to face the camera, held back by dampenAmount (0 turns at once).
/// </summary>
public class Billboard : MonoBehaviour
{
	public float dampenAmount = 0f;

	public Quaternion GetTargetRotation()
	{
		return MainCamera.instance.transform.rotation;
	}

	void LateUpdate()
	{
		transform.rotation = Quaternion.Lerp(transform.rotation, GetTargetRotation(), 1f - dampenAmount);
	}
}
