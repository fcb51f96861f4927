using UnityEngine;

/// <summary>
/// A pole the boss frog licks; frozen, it holds the frog's tongue until the frog's blow breaks the
/// ice.
/// </summary>
public class WeatherPole : MonoBehaviour
{
	public Transform lickTarget;
	public bool frozen = false;

	public void OnHit()
	{
		frozen = false;
	}
}
