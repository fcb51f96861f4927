/*
 * Heart pickup that ignores the player until the countdown set by Spawn runs out. On contact it
 * plays one of two sounds through the player's AudioSource, gives 1 health and destroys itself.
 */
using UnityEngine;

public class HeartCollect : MonoBehaviour
{
	public AudioClip collectSound; // sound if collecting a heart at normal health
	public AudioClip fullSound;    // sound if collecting a heart at full health

	private AudioSource _audioSource;
	private bool collectible;
	private float _collectibleCounter;
	public Rigidbody rigidbody;

	void Awake()
	{
		rigidbody = GetComponent<Rigidbody>();
	}

	void Start()
	{
		_audioSource = Player.instance.GetComponent<AudioSource>();
		collectible = false;
	}

	void Update()
	{
		if (!collectible)
		{
			// If Spawn was never called the counter is 0, so the heart becomes collectible on its
			// first Update.
			if (_collectibleCounter > 0f)
			{
				_collectibleCounter -= Time.deltaTime;
			}
			else
			{
				collectible = true;
			}
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		Player player = collider.gameObject.GetComponent<Player>();
		if (collectible && player)
		{
			// The sound is chosen before healing, so it reflects health at the moment of contact.
			if (player.health >= player.maxHealth)
			{
				_audioSource.PlayOneShot(fullSound);
			}
			else
			{
				_audioSource.PlayOneShot(collectSound);
			}
			player.GainHealth(1f);
			Destroy(gameObject);
		}
	}

	public void Spawn(Vector3 force)
	{
		rigidbody.AddForce(force, ForceMode.Impulse);
		_collectibleCounter = 0.25f;
	}

	public void Spawn()
	{
		// An angle of 180 to 360 degrees gives a zero or negative z push. For 270 degrees the
		// impulse is (0,2,-1)*5 = (0,10,-5).
		float angle = Random.Range(180f,360f) * Mathf.Deg2Rad;
		Vector3 force = new Vector3(Mathf.Cos(angle), 2f, Mathf.Sin(angle)) * 5;
		rigidbody.AddForce(force, ForceMode.Impulse);
		_collectibleCounter = 0.25f;
	}
}
