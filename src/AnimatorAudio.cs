using UnityEngine;

/// <summary>
/// The audio source that a creature's animation sounds play on.
/// </summary>
public class AnimatorAudio : MonoBehaviour
{
	public AudioSource audioSource;

	void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}
}
