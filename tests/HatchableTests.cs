/*
 * Scene tests for nests, hatchables, a carrying bird, attacking dragons and eggs. Small factory
 * helpers build each arrangement, the engine loop is stepped or run until a condition holds, and
 * the assertions then read the component fields and animator flags. BirdScene and DragonScene
 * return the parts a test drives next. RunUntil returns whether its condition became true, so
 * every wait is wrapped in Assert.True.
 */
using UnityEngine;
using Xunit;

public class HatchableTests : SceneTest
{
	/// <summary>
	/// Builds a nest that is tagged "Nest" and has a BoxCollider. The hatch type defaults to Bird.
	/// </summary>
	Nest MakeNest(Vector3 position, HatchType hatchType = HatchType.Bird)
	{
		GameObject obj = Make("Nest", position);
		obj.tag = "Nest";
		obj.AddComponent<BoxCollider>();
		Nest nest = obj.AddComponent<Nest>();
		nest.hatchType = hatchType;
		return nest;
	}

	[Fact]
	public void HatchableBindsToTheNearestNest()
	{
		// This decoy nest is 8 units from the hatchable and the other nest is 2 units away, so
		// binding to near shows that the closest nest wins.
		MakeNest(Vector3.zero);
		Nest near = MakeNest(new Vector3(10f, 0f, 0f));
		Hatchable hatchable = Make("Hatchable", new Vector3(8f, 0f, 0f)).AddComponent<Hatchable>();

		// One step is enough for the link to be set on both sides.
		EngineLoop.Step(Dt);

		Assert.Same(near, hatchable.nest);
		Assert.Same(hatchable, near.hatchable);
	}

	// A player beside the feather, a nest with its feather, mid point and drop-off, and a bird on it.
	(Player, Bird, Nest, Animator) BirdScene()
	{
		GameObject screen = Make("GameScreen", Vector3.zero);
		screen.AddComponent<GameScreen>().gameUI = Make("GameUI", Vector3.zero, screen.transform);
		Player player = MakePlayer(new Vector3(-3f, 0f, -2f));
		Nest nest = MakeNest(Vector3.zero);
		nest.feather = Trigger<Feather>("Feather", new Vector3(3f, 0f, -2f), nest.transform);
		nest.midPoint = Make("MidPoint", new Vector3(10f, 6f, 0f)).transform;
		nest.dropOff = Make("DropOff", new Vector3(20f, 0f, 0f)).transform;
		GameObject bird = Make("Bird", Vector3.zero);
		GameObject sprite = Make("Sprite", Vector3.zero, bird.transform);
		sprite.AddComponent<Billboard>();
		sprite.AddComponent<AudioSource>();
		Animator animator = sprite.AddComponent<Animator>();
		Bird b = bird.AddComponent<Bird>();
		b.pickUpPoint = Make("PickUpPoint", Vector3.down, bird.transform).transform;
		// Steps once so the scene has had a frame before the caller moves the player onto the
		// feather.
		EngineLoop.Step(Dt);
		return (player, b, nest, animator);
	}

	[Fact]
	public void BirdCarriesAPlayerOnItsFeatherToTheDropOffAndLandsBack()
	{
		var (player, bird, nest, animator) = BirdScene();
		Vector3 landing = bird.transform.position;
		// Putting the player on the feather is what starts the pickup.
		player.transform.position = nest.feather.transform.position;

		Assert.True(RunUntil(() => animator.GetBool("Carrying")));
		Assert.Equal(2.5f, player.health);
		Assert.True(player.rigidbody.isKinematic);
		// GameObject.Find only returns active objects, so false here means the UI is hidden while
		// the player is carried.
		Assert.False(GameObject.Find("GameUI"));

		Assert.True(RunUntil(() => !animator.GetBool("Carrying")));
		// The player is let go within 1.5 units of the drop-off's x and still more than 3 units
		// above it, so the fall from there is part of the trip.
		Assert.True(Mathf.Abs(player.transform.position.x - nest.dropOff.position.x) < 1.5f);
		Assert.True(player.transform.position.y > nest.dropOff.position.y + 3f);
		Assert.False(player.rigidbody.isKinematic);

		// After the drop the bird flies back and lands where it started.
		Assert.True(RunUntil(() => !animator.GetBool("Flying")));
		Assert.True(Near(bird.transform.position, landing));
		Assert.True(MainCamera.instance.followPlayer);
		Assert.True(GameObject.Find("GameUI"));
	}

	[Fact]
	public void BirdLeavesAPlayerItsHurtKills()
	{
		var (player, bird, nest, animator) = BirdScene();
		nest.midPoint = null;
		// This health is low enough that the pickup kills the player.
		player.health = 0.5f;
		player.transform.position = nest.feather.transform.position;

		Assert.True(RunUntil(() => player.isDead));
		Vector3 deathPlace = player.transform.position;
		// Running ten more seconds and finding the same position shows the bird neither holds nor
		// moves the dead player.
		Run(10f);

		Assert.False(animator.GetBool("Carrying"));
		Assert.False(player.rigidbody.isKinematic);
		Assert.Equal(deathPlace, player.transform.position);
		Assert.False(animator.GetBool("Flying"));
		Assert.True(MainCamera.instance.followPlayer);
		Assert.True(GameObject.Find("GameUI"));
	}

	(Dragon, GoblinKing) DragonScene(int attackingDragons)
	{
		// attackingDragons is preset so a test can start next to the attack cap.
		GoblinKing king = Make("GoblinKing", Vector3.zero).AddComponent<GoblinKing>();
		king.attackingDragons = attackingDragons;
		Make("Messenger", Vector3.zero).AddComponent<Messenger>();
		Make("Cutscene", Vector3.zero).AddComponent<CutsceneController>();
		MakeNest(Vector3.zero, HatchType.BlueDragon);
		return (MakeDragon(new Vector3(10f, 10f, 20f)), king);
	}

	Dragon MakeDragon(Vector3 attackTarget)
	{
		GameObject obj = Make("Dragon", Vector3.zero);
		Make("Sprite", Vector3.zero, obj.transform).AddComponent<Animator>();
		obj.AddComponent<AudioSource>();
		Dragon dragon = obj.AddComponent<Dragon>();
		dragon.attackTarget = Make("DragonAttack1", attackTarget).transform;
		dragon.pickUpPoint = Make("PickUpPoint", Vector3.down, obj.transform).transform;
		return dragon;
	}

	[Fact]
	public void DragonDivesAtTheGoblinKingFliesToPointsAndCarriesAStickman()
	{
		var (dragon, king) = DragonScene(0);
		string published = null;
		// Keeps the text of the last message published on the "dragon" channel.
		Messenger.instance.Subscribe("dragon", message => published = message.text);

		Assert.True(RunUntil(() => Near(dragon.transform.position, dragon.attackTarget.position, 0.5f)));
		Assert.Equal("start", published);
		Assert.Equal(1, king.attackingDragons);
		Assert.True(dragon.animator.GetBool("Attack"));

		// With true passed, reaching the point is counted in the cutscene controller's
		// finishedActions, which the next line waits on.
		dragon.SetFlyPoint(new Vector3(5f, 5f, 5f), true);
		Assert.True(RunUntil(() => CutsceneController.instance.finishedActions == 1));
		Assert.True(Near(dragon.transform.position, new Vector3(5f, 5f, 5f), 0.01f));

		GameObject stickmanObject = Make("Stickman", new Vector3(-5f, 0f, 5f));
		stickmanObject.AddComponent<Rigidbody>();
		stickmanObject.AddComponent<AudioSource>();
		Stickman stickman = stickmanObject.AddComponent<Stickman>();
		dragon.TargetStickmanToCarry(stickman, true);
		Assert.True(RunUntil(() => CutsceneController.instance.finishedActions == 2));
		Assert.True(stickman.rigidbody.isKinematic);
		Run(1f);
		// The dragon ends 5 units above the stickman's ground spot at (-5, 0, 5), and the stickman
		// hangs near y = 3 below it.
		Assert.True(Near(dragon.transform.position, new Vector3(-5f, 5f, 5f), 0.01f));
		Assert.True(Near(stickman.transform.position, new Vector3(-5f, 3f, 5f), 0.6f));
	}

	[Fact]
	public void NoMoreThanSixDragonsAttack()
	{
		// Starting at 5, this dragon's attack raises the count to 6, the cap.
		var (first, king) = DragonScene(5);
		Assert.True(RunUntil(() => king.attackingDragons == 6));

		Dragon late = MakeDragon(new Vector3(-10f, 10f, 20f));
		Run(3f);

		// The late dragon's action stays 0 and the count stays 6, so it never begins an attack.
		Assert.Equal(0, late.action);
		Assert.Equal(6, king.attackingDragons);
	}

	EggDrawing MakeEgg(Vector3 position)
	{
		GameObject obj = Make("Egg", position);
		// The trigger collider lets the egg overlap the nest's collider.
		obj.AddComponent<BoxCollider>().isTrigger = true;
		EggDrawing egg = obj.AddComponent<EggDrawing>();
		obj.AddComponent<EggEffect>().egg = egg;
		return egg;
	}

	[Fact]
	public void EggSettlesInAnEmptyNestAndTakesItsHatchType()
	{
		Nest nest = MakeNest(Vector3.zero, HatchType.RedDragon);
		EggDrawing egg = MakeEgg(new Vector3(0.5f, 0f, 0f));

		EngineLoop.Step(Dt);

		Assert.True(egg.inNest);
		Assert.Same(nest, egg.nest);
		Assert.Equal(HatchType.RedDragon, egg.hatchType);
		Assert.True(nest.occupied);
	}

	[Theory]
	[InlineData("full")]
	[InlineData("occupied")]
	[InlineData("disabled")]
	[InlineData("fat bird")]
	public void EggInANestThatIsNotFree(string state)
	{
		// Only the "fat bird" case uses a FatBird nest, and the assertions show it is the only one
		// that takes the egg in.
		Nest nest = MakeNest(Vector3.zero, state == "fat bird" ? HatchType.FatBird : HatchType.Bird);
		nest.hatchable = state == "full" ? Make("Bird", Vector3.zero).AddComponent<Hatchable>() : null;
		nest.occupied = state == "occupied";
		nest.enabled = state != "disabled";
		EggDrawing egg = MakeEgg(Vector3.zero);

		EngineLoop.Step(Dt);

		// A full nest turns the egg away with inFullNest and is then marked occupied. A FatBird
		// nest takes the egg but stays unoccupied. Occupied and disabled nests leave the egg's
		// hatch type at None.
		Assert.Equal(state == "full", egg.inFullNest);
		Assert.Equal(state == "fat bird", egg.inNest);
		Assert.Equal(state == "fat bird" ? HatchType.FatBird : HatchType.None, egg.hatchType);
		Assert.Equal(state == "full" || state == "occupied", nest.occupied);
	}
}
