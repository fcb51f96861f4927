// Does the engine's and the editor's part: builds a small scene from the game's classes, walks the
// player onto the nest's feather and prints what the bird and the player do.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Parenting before positioning keeps the given value as the world position.
	/// </summary>
	static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.position = position;
		return obj;
	}

	static void Main()
	{
		Make("Main Camera", Vector3.zero).AddComponent<MainCamera>();
		GameObject screen = Make("GameScreen", Vector3.zero);
		// GameUI is a child of GameScreen and is the object that HideGameUI and ShowGameUI switch.
		screen.AddComponent<GameScreen>().gameUI = Make("GameUI", Vector3.zero, screen.transform);

		// The player starts 9 units from the feather. At 3/30 per frame that walk takes 90 frames,
		// three simulated seconds, unless the trigger stops it sooner.
		GameObject player = Make("Player", new Vector3(-6f, 0f, -2f));
		player.AddComponent<BoxCollider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Player>();

		GameObject nestObject = Make("Nest", Vector3.zero);
		nestObject.tag = "Nest";
		nestObject.AddComponent<BoxCollider>();
		Nest nest = nestObject.AddComponent<Nest>();
		// The feather's trigger box lets the engine loop report the player's box overlapping it.
		GameObject featherObject = Make("Feather", new Vector3(3f, 0f, -2f), nestObject.transform);
		featherObject.AddComponent<BoxCollider>().isTrigger = true;
		nest.feather = featherObject.AddComponent<Feather>();
		nest.midPoint = Make("MidPoint", new Vector3(10f, 6f, 0f)).transform;
		nest.dropOff = Make("DropOff", new Vector3(20f, 0f, 0f)).transform;

		GameObject birdObject = Make("Bird", new Vector3(0f, 3f, 0f));
		// The Animator sits on the child sprite, and the loop below polls its Flying and Carrying
		// bools to follow the bird.
		GameObject sprite = Make("Sprite", birdObject.transform.position, birdObject.transform);
		sprite.AddComponent<Billboard>();
		Animator animator = sprite.AddComponent<Animator>();
		sprite.AddComponent<AudioSource>();
		Bird bird = birdObject.AddComponent<Bird>();
		bird.pickUpPoint = Make("PickUpPoint", birdObject.transform.position + Vector3.down, birdObject.transform).transform;

		Player stickman = player.GetComponent<Player>();
		// These mirror the animator's last seen bools, so each message prints once, on the frame
		// its bool flips.
		bool flying = false, carrying = false;
		// Stepping one frame first runs every Start before any position is printed.
		EngineLoop.Step(1f / 30f);
		Console.WriteLine("The bird sits at " + bird.transform.position + " beside its nest at " + nest.transform.position + ".");
		Console.WriteLine("The player walks from " + player.transform.position + " toward the feather at " + featherObject.transform.position + ".");
		// At 1/30 s per frame, 3000 frames cap the run at 100 simulated seconds if the bird never
		// lands.
		for (int frame = 0; frame < 3000; frame++)
		{
			if (!flying && !nest.feather.playerIsPresent)
			{
				player.transform.position = Vector3.MoveTowards(player.transform.position, featherObject.transform.position, 3f / 30f);
			}
			EngineLoop.Step(1f / 30f);
			// Flying starts false, so the first flip is the take-off. The flip back is the
			// landing, which ends the run before that frame's carrying check.
			if (animator.GetBool("Flying") != flying)
			{
				flying = !flying;
				Console.WriteLine(flying
					? "Leg 1: the player stands on the feather; the bird takes off and swoops on them."
					: "The bird lands back at " + bird.transform.position + ", beside its nest.");
				if (!flying)
				{
					break;
				}
			}
			if (animator.GetBool("Carrying") != carrying)
			{
				carrying = !carrying;
				Console.WriteLine(carrying
					? "Leg 2: the bird grabs the player at " + player.transform.position + "; health " + stickman.health + " of " + stickman.maxHealth + "; it carries them to the drop-off at " + nest.dropOff.position + "."
					: "Leg 3: the bird lets the player go at " + player.transform.position + ", above the drop-off, and flies home.");
			}
		}
	}
}
