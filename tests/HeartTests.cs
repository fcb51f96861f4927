/*
 * Tests for heart pickups, the heart spawner and right-hand IK. Hearts come from a prefab
 * registered under "Prefabs/HeartCollect", so AddHeartAsset must run before any heart is loaded or
 * spawned. It is internal static so other test classes can reuse it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeartTests : SceneTest
{
	internal static void AddHeartAsset()
	{
		GameObject heart = Make("HeartCollect", Vector3.zero);
		heart.AddComponent<Rigidbody>();
		heart.AddComponent<BoxCollider>().isTrigger = true;
		heart.AddComponent<HeartCollect>();
		EngineLoop.AddAsset("Prefabs/HeartCollect", heart);
	}

	HeartCollect SpawnHeart(Vector3 position)
	{
		AddHeartAsset();
		// Clones the registered prefab and then launches the clone upward with Spawn.
		var heart = ((GameObject)Object.Instantiate(Resources.Load("Prefabs/HeartCollect"), position, Quaternion.identity)).GetComponent<HeartCollect>();
		heart.Spawn(Vector3.up);
		return heart;
	}

	[Fact]
	public void HeartHealsThePlayerWhoTouchesIt()
	{
		Player player = MakePlayer(new Vector3(5f, 0f, 0f));
		player.health = 1f;
		HeartCollect heart = SpawnHeart(Vector3.zero);
		// Waiting 0.3 s with the player 5 units away gets past the heart's quarter-second pickup
		// delay.
		Run(0.3f);

		player.transform.position = Vector3.zero;
		EngineLoop.Step(Dt);

		Assert.Equal(2f, player.health);
		// A destroyed Unity object compares as false, so this shows the heart was used up.
		Assert.False(heart);
	}

	[Fact]
	public void HeartIsNotTakenBeforeItsQuarterSecondNorPastMaxHealth()
	{
		Player player = MakePlayer(Vector3.zero);
		player.health = 1f;
		HeartCollect heart = SpawnHeart(Vector3.zero);
		// The player overlaps the heart from the start, yet after a second no healing has
		// happened.
		Run(1f);
		Assert.Equal(1f, player.health);
		Assert.True(heart);

		player.health = player.maxHealth;
		// Stepping away and back makes the player touch the heart again. At max health the heart
		// is still used up but health does not rise.
		player.transform.position = new Vector3(5f, 0f, 0f);
		EngineLoop.Step(Dt);
		player.transform.position = Vector3.zero;
		EngineLoop.Step(Dt);

		Assert.Equal(player.maxHealth, player.health);
		Assert.False(heart);
	}

	HeartSpawner MakeSpawner(int heartCount, float dropChance = 1f)
	{
		AddHeartAsset();
		HeartSpawner spawner = Make("Spawner", new Vector3(0f, 0f, 10f)).AddComponent<HeartSpawner>();
		spawner.heartCount = heartCount;
		spawner.dropChance = dropChance;
		return spawner;
	}

	[Fact]
	public void SpawnerDropsOneHeartOrSeveralRoundACircle()
	{
		// The player is far from the spawner and below full health, so a drop is allowed.
		MakePlayer(new Vector3(50f, 0f, 0f)).health = 1f;
		HeartSpawner spawner = MakeSpawner(1);
		spawner.TrySpawnHeart();
		HeartCollect one = Object.FindObjectsOfType<HeartCollect>().Single();
		Assert.True(Near(one.transform.position, spawner.transform.position));
		// A single heart appears at the spawner and is pushed up and toward negative z.
		Assert.True(one.rigidbody.velocity.y > 0f && one.rigidbody.velocity.z < 0f);

		spawner.heartCount = 4;
		spawner.TrySpawnHeart();
		Run(0.5f);
		Vector3[] pushes = Object.FindObjectsOfType<HeartCollect>().Skip(1).Select(h => h.rigidbody.velocity).ToArray();
		Assert.Equal(4, pushes.Length);
		for (int i = 1; i < 4; i++)
		{
			// Each push is the previous one turned 90° about y, so the four hearts spread around a
			// circle.
			Assert.True(Near(Quaternion.Euler(0f, 90f, 0f) * pushes[i - 1], pushes[i], 0.01f));
		}
	}

	[Fact]
	public void SpawnerDropsForALowPlayerInTheDLCAndNotAtFullHealth()
	{
		Player player = MakePlayer(new Vector3(50f, 0f, 0f));
		Make("DLC", Vector3.zero).AddComponent<DLCManager>().isDLC = true;
		// A drop chance of 0 means only the DLC low-health path can give the first heart.
		HeartSpawner spawner = MakeSpawner(1, 0f);

		player.health = 1.5f;
		spawner.TrySpawnHeart();
		Assert.Single(Object.FindObjectsOfType<HeartCollect>());

		DLCManager.instance.isDLC = false;
		spawner.dropChance = 1f;
		player.health = player.maxHealth;
		// With certain chance but full health nothing drops, so the count stays at one.
		spawner.TrySpawnHeart();
		Assert.Single(Object.FindObjectsOfType<HeartCollect>());
	}

	[Fact]
	public void RightHandFollowsItsTarget()
	{
		GameObject body = Make("Body", Vector3.zero);
		Animator animator = body.AddComponent<Animator>();
		IKCtrl ik = body.AddComponent<IKCtrl>();
		ik.ikActive = true;
		ik.rightHandObj = Make("Target", new Vector3(1f, 2f, 3f)).transform;
		ik.rightHandObj.rotation = Quaternion.Euler(0f, 45f, 0f);

		EngineLoop.Step(Dt);
		// While IK is active the right hand takes the target's position and rotation at full
		// weight. Turning it off sets the weight back to 0.
		Assert.Equal(1f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));
		Assert.Equal(ik.rightHandObj.position, animator.GetIKPosition(AvatarIKGoal.RightHand));
		Assert.Equal(ik.rightHandObj.rotation, animator.GetIKRotation(AvatarIKGoal.RightHand));

		ik.ikActive = false;
		EngineLoop.Step(Dt);
		Assert.Equal(0f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));
	}
}
