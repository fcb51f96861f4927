/*
 * These are xUnit scene tests for the enemies. Each builds its scene with SceneTest's helpers,
 * steps EngineLoop frame by frame and checks health, currentAction, animator bools and spawned
 * objects. The DLC test reloads through the save file, and the level test counts the (Clone)
 * copies that each level's additions place.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
	// Objects are built inactive and switched on whole, so that Awake finds every part.
	static GameObject MakeInactive(string name, Vector3 position)
	{
		GameObject obj = Make(name, position);
		obj.SetActive(false);
		return obj;
	}

	EnemyBat MakeBat()
	{
		// The camera is tilted 40 degrees about x, and the first test finally expects the bat to
		// take on this rotation.
		MainCamera.instance.transform.rotation = Quaternion.Euler(40f, 0f, 0f);
		GameObject obj = MakeInactive("Bat", Vector3.zero);
		GameObject sprite = Make("Sprite", Vector3.zero, obj.transform);
		sprite.AddComponent<Animator>();
		// The billboard starts off, and the tests treat its coming back on as the sign that the
		// bat's turn has ended.
		sprite.AddComponent<Billboard>().enabled = false;
		obj.AddComponent<AudioSource>();
		Make("Bounds", Vector3.zero, obj.transform).AddComponent<IceableCreatureBounds>();
		obj.AddComponent<GenericInteractable>().enableInteraction = false;
		EnemyBat bat = obj.AddComponent<EnemyBat>();
		bat.disableBillboard = false;
		bat.attackTrigger = Trigger<PlayerTrigger>("AttackTrigger", Vector3.zero, obj.transform, 4f);
		bat.damageTrigger = Trigger<PlayerTrigger>("DamageTrigger", Vector3.zero, obj.transform, 12f);
		bat.attackDuration = 0.3f;
		// Short attack timings let the damage land soon after the attack state starts, as the
		// first test's short wait expects.
		bat.damageOnTime = 0.05f;
		obj.SetActive(true);
		return bat;
	}

	[Fact]
	public void BatSightsThePlayerTurnsChargesAndSwoopsOnThem()
	{
		// The first step expects an Alert object, so an FX manager is in the scene.
		Make("FX", Vector3.zero).AddComponent<FXManager>();
		Player player = MakePlayer(new Vector3(10f, 0f, 0f));
		player.recoveryTime = 0f;
		EnemyBat bat = MakeBat();
		Billboard billboard = bat.GetComponentInChildren<Billboard>();

		EngineLoop.Step(Dt);
		Assert.True(GameObject.Find("Alert"));
		// Sighting the player on the first frame switches the bat to its charge speed and sets its
		// Flying bool.
		Assert.Equal(bat.chargeSpeed, bat.speed);
		Assert.True(bat.animator.GetBool("Flying"));

		Assert.True(RunUntil(() => bat.animator.GetBool("Attacking")));
		// The attack state is started by hand before the wait for the damage.
		bat.animator.Play("InkEnemy_Bat_Attack");
		Assert.True(RunUntil(() => player.health < player.maxHealth, 0.3f));
		Run(0.5f);
		Assert.Equal(1f, player.health);
		Assert.Equal(24f, bat.speed);

		Assert.True(RunUntil(() => billboard.enabled));
		Assert.True(Quaternion.Dot(bat.transform.rotation, MainCamera.instance.transform.rotation) > 0.99f);
		Assert.True(bat.GetComponent<GenericInteractable>().enableInteraction);
	}

	[Fact]
	public void BatWandersWhenItPicksAWander()
	{
		MakePlayer(new Vector3(100f, 0f, 0f));
		EnemyBat bat = MakeBat();
		bat.wanderFrequency = 1;
		// A wanderFrequency of 1 with the bat in its default state is what yields a wander on the
		// first frame.
		bat.animator.Play(bat.defaultStateName);

		EngineLoop.Step(Dt);
		Vector3 target = bat.targetPosition;
		Assert.Equal(CreatureAction.Wandering, bat.currentAction);
		Assert.True(bat.animator.GetBool("Moving"));
		// The bat spawned at the origin, so its target lies within half of wanderRange on both x
		// and z.
		Assert.True(Mathf.Abs(target.x) <= bat.wanderRange / 2f && Mathf.Abs(target.z) <= bat.wanderRange / 2f);

		EngineLoop.Step(Dt);
		// target.magnitude is the target's distance from the origin start, so a smaller distance
		// now shows the bat moved toward it.
		Assert.True(Vector3.Distance(bat.transform.position, target) < target.magnitude);
	}

	[Fact]
	public void BatIgnoresFreezingWhileItTurns()
	{
		MakePlayer(new Vector3(10f, 0f, 0f));
		EnemyBat bat = MakeBat();
		EngineLoop.Step(Dt);

		// Icing during the turn leaves the action unchanged. Once the billboard is back on, icing
		// freezes the bat.
		bat.OnIced();
		Assert.NotEqual(CreatureAction.Frozen, bat.currentAction);

		Assert.True(RunUntil(() => bat.GetComponentInChildren<Billboard>().enabled));
		bat.OnIced();
		Assert.Equal(CreatureAction.Frozen, bat.currentAction);
		// The cube sits at the bat's iceCubeOffset, two units below its origin.
		Assert.Equal(new Vector3(0f, -2f, 0f), GameObject.Find("IceCube").transform.localPosition);
	}

	EnemyFireColumn MakeColumn(Vector3 position)
	{
		GameObject obj = MakeInactive("FireColumn", position);
		Make("Sprite", position, obj.transform).AddComponent<Animator>();
		// Only a pickaxe drawing harms the column, and the sword interaction below returns false.
		obj.AddComponent<InteractableDestructable>().drawingType = DrawingType.Pickaxe;
		EnemyFireColumn column = obj.AddComponent<EnemyFireColumn>();
		column.flames = Make("Flames", position, obj.transform);
		column.attackTrigger = Trigger<FlamerockAttackTrigger>("Fire", position, obj.transform, 2f);
		obj.SetActive(true);
		return column;
	}

	static void Chop(Component target, int blows)
	{
		for (int i = 0; i < blows; i++)
		{
			Assert.True(target.GetComponent<InteractableDestructable>().Interact(DrawingType.Pickaxe, null));
		}
	}

	[Fact]
	public void FireColumnBurnsThePlayerUnlessFrozenAndDiesOfItsBlows()
	{
		Player player = MakePlayer(Vector3.zero);
		EnemyFireColumn column = MakeColumn(Vector3.zero);
		HeartTests.AddHeartAsset();
		// The spawner's heart shows up as the single HeartCollect that the last check finds.
		column.gameObject.AddComponent<HeartSpawner>().dropAtFullHealth = true;

		Run(0.5f);
		// Half a second beside the column burns the player down to 2 health.
		Assert.Equal(2f, player.health);
		column.OnIced();
		// Two frozen seconds cost the player no health.
		Run(2f);
		Assert.Equal(2f, player.health);

		Assert.False(column.GetComponent<InteractableDestructable>().Interact(DrawingType.Sword, null));
		Chop(column, 3);
		Assert.True(column.animator.GetBool("Hit"));
		Assert.True(column.animator.GetBool("Die"));
		Assert.False(column.flames.activeInHierarchy);
		Assert.True(RunUntil(() => !column, 2f));
		Assert.Single(Object.FindObjectsOfType<HeartCollect>());
	}

	[Fact]
	public void FireColumnDestroyedInTheDLCStaysGoneOnReload()
	{
		// The save file is deleted first so that a column recorded by an earlier run cannot hide
		// this one.
		File.Delete(SaveGameManager.SavePath);
		EnemyFireColumn Load()
		{
			// Clearing the scene and its assets, then rebuilding it, acts as reloading the room.
			EngineLoop.Clear();
			MakePlayer(new Vector3(50f, 0f, 0f));
			DLCManager dlc = Make("DLC", Vector3.zero).AddComponent<DLCManager>();
			dlc.isDLC = true;
			dlc.currentRoom = "Cave";
			Make("Save", Vector3.zero).AddComponent<SaveGameManager>();
			EnemyFireColumn loaded = MakeColumn(new Vector3(3f, 0f, 4f));
			EngineLoop.Step(Dt);
			return loaded;
		}

		EnemyFireColumn column = Load();
		Assert.True(column);
		Chop(column, 3);
		Assert.True(RunUntil(() => !column, 2f));
		// The expected line is the room Cave and the name FireColumn, both lower-cased, followed
		// by the position at one decimal, so (3, 0, 4) gives cavefirecolumn(3.0, 0.0, 4.0).
		Assert.Equal(new[] { "cavefirecolumn(3.0, 0.0, 4.0)" }, File.ReadAllLines(SaveGameManager.SavePath));

		// On reload the column is gone by the end of the first step, so the returned reference
		// tests false.
		Assert.False(Load());
	}

	static EnemyFlameRock MakeRock()
	{
		GameObject obj = MakeInactive("EnemyFlameRock", Vector3.zero);
		Make("Sprite", Vector3.zero, obj.transform).AddComponent<Animator>();
		obj.AddComponent<InteractableDestructable>().drawingType = DrawingType.Pickaxe;
		EnemyFlameRock rock = obj.AddComponent<EnemyFlameRock>();
		rock.attackTrigger = Trigger<FlamerockAttackTrigger>("Flames", Vector3.zero, obj.transform, 2f);
		rock.attackTrigger.GetComponent<Collider>().enabled = false;
		obj.SetActive(true);
		return rock;
	}

	[Fact]
	public void FlameRockChargesBurnsAndCoolsDown()
	{
		GameObject music = Make("Music", Vector3.zero);
		AudioSource speaker = music.AddComponent<AudioSource>();
		// The clip goes in the Combat slot, and a charging rock makes it the music speaker's clip.
		music.AddComponent<MusicController>().clips[(int)MusicQueue.Combat] = new AudioClip();
		Player player = MakePlayer(new Vector3(3f, 0f, 0f));
		// With 20 health the player survives several burns. One half-second attack takes 3,
		// leaving 17.
		player.health = player.maxHealth = 20f;
		EnemyFlameRock rock = MakeRock();

		Assert.True(RunUntil(() => rock.charging, 0.1f));
		Assert.Same(MusicController.instance.clips[0], speaker.clip);

		Assert.True(RunUntil(() => rock.attacking, rock.chargeTime + 0.1f));
		Run(0.5f);
		Assert.Equal(17f, player.health);

		Assert.True(RunUntil(() => !rock.attacking, rock.attackTime));
		Assert.False(rock.attackTrigger.playerIsPresent);
		// Just before the cooldown runs out the rock is not yet charging, and 0.2 s later it is
		// charging again.
		Run(rock.attackCooldown - 0.1f);
		Assert.False(rock.charging);
		Assert.True(RunUntil(() => rock.charging, 0.2f));
	}

	[Fact]
	public void FlameRockLosesHealthPerBlowStopsFrozenAndDiesAtZero()
	{
		Player player = MakePlayer(new Vector3(3f, 0f, 0f));
		player.health = player.maxHealth = 20f;
		EnemyFlameRock rock = MakeRock();
		EngineLoop.Step(Dt);

		Chop(rock, 1);
		EngineLoop.Step(Dt);
		// Health falls by one per blow, to 11 after the first, so the 11 blows below bring it to 0
		// and start Dying.
		Assert.Equal(11f, rock.health);
		Assert.True(rock.animator.GetBool("Hit"));

		Assert.True(RunUntil(() => player.health < player.maxHealth));
		rock.OnIced();
		Assert.False(rock.canAttack || rock.charging || rock.attacking);
		Assert.False(rock.animator.GetBool("Attacking"));
		Run(2f);
		// The first burn took 3 of 20, and health staying at 17 through two frozen seconds shows
		// that icing stopped the attacks.
		Assert.Equal(17f, player.health);

		Chop(rock, 11);
		EngineLoop.Step(Dt);
		Assert.Equal(CreatureAction.Dying, rock.currentAction);
	}

	WeatherPole MakePole()
	{
		WeatherPole pole = Make("WeatherPole", new Vector3(10f, 0f, 0f)).AddComponent<WeatherPole>();
		pole.lickTarget = Make("LickTarget", new Vector3(10f, 1f, 0f), pole.transform).transform;
		// The frog dies licking this frozen pole, which leaves the pole unfrozen.
		pole.frozen = true;
		return pole;
	}

	EnemyBossFrog MakeFrog(WeatherPole pole)
	{
		GameObject obj = MakeInactive("Frog", Vector3.zero);
		obj.AddComponent<BoxCollider>();
		obj.AddComponent<Renderer>();
		obj.AddComponent<Animator>();
		obj.AddComponent<AudioSource>();
		Trigger<DamageOnCollideTrigger>("Contact", Vector3.zero, obj.transform);
		EnemyBossFrog frog = obj.AddComponent<EnemyBossFrog>();
		frog.tongueTip = Make("TongueTip", Vector3.up, obj.transform).AddComponent<Renderer>();
		frog.tongueAnchor = Make("TongueAnchor", Vector3.up, obj.transform).AddComponent<Renderer>();
		frog.tongueAnchorPos = frog.tongueAnchor.transform;
		frog.shadow = Make("Shadow", Vector3.down, obj.transform).AddComponent<Renderer>();
		frog.weatherPole = pole;
		frog.speed = 5f;
		obj.SetActive(true);
		return frog;
	}

	[Fact]
	public void BossFrogAppearsHopsLeapsAndDiesLickingAFrozenPole()
	{
		MakePlayer(new Vector3(6f, 0f, 0f));
		WeatherPole pole = MakePole();
		EnemyBossFrog frog = MakeFrog(pole);
		BossFrogController controller = Make("Frogs", Vector3.zero).AddComponent<BossFrogController>();
		controller.frogs.Add(frog);
		frog.bossFrogController = controller;

		// The frog goes to Hiding first, then to Appearing with a 1 s delay, which ends at None
		// with the Land bool set.
		frog.SetCurrentAction(CreatureAction.Hiding);
		frog.SetCurrentAction(CreatureAction.Appearing, 1f);
		Assert.True(RunUntil(() => frog.currentAction == CreatureAction.None));
		Assert.True(Near(frog.transform.position, Vector3.zero));
		Assert.True(frog.animator.GetBool("Land"));

		// The player is at x 6, so chasing carries the frog past x 2.
		frog.SetNextAction(CreatureAction.Chasing);
		Assert.True(RunUntil(() => frog.transform.position.x > 2f));
		// After 1 s Special1 lifts the frog above y 40. It then moves to Attack1 and then
		// Special3, and is finally destroyed.
		frog.SetNextAction(CreatureAction.Special1, 1f);
		Assert.True(RunUntil(() => frog.transform.position.y > 40f));
		Assert.True(RunUntil(() => frog.currentAction == CreatureAction.Attack1));
		Assert.True(RunUntil(() => frog.currentAction == CreatureAction.Special3, 1f));
		Assert.True(RunUntil(() => !frog));
		Assert.False(pole.frozen);
		Assert.Empty(controller.frogs);
	}

	[Fact]
	public void FrozenFrogDropsItsLickResumesOtherActionsAndLeavesItsShadowUntinted()
	{
		MakePlayer(new Vector3(-6f, 0f, 0f));
		EnemyBossFrog frog = MakeFrog(MakePole());
		// The shadow's colour is kept so the test can show that icing tints the frog but not its
		// shadow.
		Color shadow = frog.shadow.material.color;
		Collider contact = GameObject.Find("Contact").GetComponent<Collider>();

		frog.SetCurrentAction(CreatureAction.Attack1);
		frog.OnIced();
		Assert.NotEqual(new Color(1f, 1f, 1f, 1f), frog.renderer.material.color);
		Assert.Equal(shadow, frog.shadow.material.color);
		Assert.False(contact.enabled);
		Assert.True(RunUntil(() => frog.currentAction != CreatureAction.Frozen));
		Run(2f);
		// Iced in Attack1, the frog thaws to None rather than back into its lick, and its contact
		// trigger comes back on.
		Assert.Equal(CreatureAction.None, frog.currentAction);
		Assert.True(contact.enabled);

		frog.SetCurrentAction(CreatureAction.Chasing);
		frog.OnIced();
		// Iced while Chasing, the frog thaws back to Chasing.
		Assert.True(RunUntil(() => frog.currentAction == CreatureAction.Chasing));
	}

	static Transform[] Clones(string name)
	{
		return Object.FindObjectsOfType<Transform>().Where(t => t.name == name + "(Clone)").ToArray();
	}

	[Fact]
	public void EachLevelPlacesItsExtraEnemiesAndWalls()
	{
		GameObject rib = Make("SnakeRibs", Vector3.zero);
		// There is one template per name, and the (Clone) counts below show that the additions
		// copy them.
		foreach (string name in new[] { "SnakeRibs", "Bat", "TurtlePurple", "InkBlob", "BushlingEvil1", "Ghost", "Goblink_Rogue2", "SnakeFlipperLeft" })
		{
			Make(name, Vector3.zero);
		}
		GameObject levels = Make("Levels", Vector3.zero);

		levels.AddComponent<Level7BlueAdditions>().StartAdditions();
		Assert.Equal(18, Clones("Goblink_Rogue2").Length);
		Assert.True(Near(Clones("Goblink_Rogue2")[0].position, new Vector3(125.5f, 0.13f, -174.6f)));
		Assert.Equal(5, Clones("InkBlob").Length);
		Assert.True(rib);
		EngineLoop.Step(Dt);
		// The original ribs object is destroyed by the next step, not at once.
		Assert.False(rib);
		Assert.False(GameObject.Find("SnakeRibs"));

		Make("Rat", Vector3.zero).AddComponent<EnemyRat>();
		Make("Snake2", Vector3.zero).AddComponent<EnemySnake>();
		MakeRock();
		levels.AddComponent<Level1BlueAdditions>().StartAdditions();
		// The New Game Object copies are the walls, and these counts include the copies placed by
		// earlier levels.
		Assert.Equal(5, Clones("New Game Object").Length);
		Assert.Equal(new Vector3(37.16f, 15f, 5.5f), Clones("New Game Object")[0].localScale);
		Assert.Equal(2, Clones("Rat").Length);
		Assert.True(Near(Clones("Rat")[0].position, new Vector3(-24.16f, 0f, -5.76f)));
		// Rats placed by Level 1 start out wandering.
		Assert.All(Clones("Rat"), rat => Assert.Equal(CreatureAction.Wandering, rat.GetComponent<EnemyRat>().currentAction));

		levels.AddComponent<Level2BlueAdditions>().StartAdditions();
		Assert.Equal(8, Clones("New Game Object").Length);
		Assert.Equal(6, Clones("Rat").Length);
		// The rock from MakeRock is the template that Level 2 copies once.
		Assert.True(Near(Clones("EnemyFlameRock").Single().position, new Vector3(58.6f, 0f, -197.34f)));

		levels.AddComponent<Level3BlueAdditions>().StartAdditions();
		Assert.Equal(new[] { 8, 4, 10 }, new[] { "Bat", "TurtlePurple", "InkBlob" }.Select(n => Clones(n).Length));

		levels.AddComponent<Level4BlueAdditions>().StartAdditions();
		Assert.Equal(6, Clones("EnemyFlameRock").Length);
		Assert.Equal(4, Clones("BushlingEvil1").Length);

		levels.AddComponent<Level5BlueAdditions>().StartAdditions();
		Transform[] flippers = Clones("SnakeFlipperLeft");
		Assert.Equal(2, flippers.Length);
		Assert.Equal(8, Clones("Snake2").Length);
		Assert.All(Clones("Snake2"), snake => Assert.Same(flippers[1], snake.GetComponent<EnemySnake>().snakeFlipperRight));

		levels.AddComponent<Level6BlueAdditions>().StartAdditions();
		Assert.Equal(8, Clones("Ghost").Length);
		Assert.True(Near(Clones("Ghost")[7].position, new Vector3(-23.9f, 0.64f, -166.8f)));
	}
}
