/*
 * Wraps the figure's Rigidbody and AudioSource, both fetched in Awake. SetIsKinematic switches
 * physics, and PlayVoice plays the clip at the StickmanVoice value's index in voices.
 */
using UnityEngine;

public class Stickman : MonoBehaviour
{
	public Rigidbody rigidbody;
	public AudioClip[] voices = new AudioClip[1]; // one clip per StickmanVoice

	AudioSource _audioSource;

	protected virtual void Awake()
	{
		rigidbody = GetComponent<Rigidbody>();
		_audioSource = GetComponent<AudioSource>();
	}

	public void SetIsKinematic(bool isKinematic)
	{
		rigidbody.isKinematic = isKinematic;
	}

	public void PlayVoice(StickmanVoice voice)
	{
		_audioSource.PlayOneShot(voices[(int)voice]);
	}
}
