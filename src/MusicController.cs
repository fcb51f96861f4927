using UnityEngine;

/// <summary>
/// Plays the music of the queue asked for.
/// </summary>
public class MusicController : MonoBehaviour
{
	public static MusicController instance;

	public AudioClip[] clips = new AudioClip[1]; // one clip per MusicQueue

	AudioSource _audioSource;

	void Awake()
	{
		instance = this;
		_audioSource = GetComponent<AudioSource>();
	}

	public void QueueMusic(MusicQueue queue)
	{
		if (_audioSource.clip != clips[(int)queue])
		{
			_audioSource.clip = clips[(int)queue];
			_audioSource.Play();
		}
	}
}
