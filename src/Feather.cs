using UnityEngine;

/// <summary>
/// A nest feather; the bird swoops on a player who steps on it.
/// </summary>
public class Feather : PlayerTrigger
{
	public void Activate()
	{
		gameObject.SetActive(true);
	}
}
