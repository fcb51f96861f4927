using System;
using UnityEngine;
using Xunit;

// The engine's scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene afresh from the game's classes and steps frames.
/// </summary>
public abstract class SceneTest
{
	protected const float Dt = 0.02f;

	protected SceneTest()
	{
		EngineLoop.Clear();
		Make("Camera", Vector3.zero).AddComponent<MainCamera>();
	}

	protected static GameObject Make(string name, Vector3 position, Transform parent = null)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.position = position;
		return obj;
	}

	protected static T Trigger<T>(string name, Vector3 position, Transform parent, float size = 1f) where T : Component, new()
	{
		GameObject obj = Make(name, position, parent);
		BoxCollider box = obj.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = Vector3.one * size;
		return obj.AddComponent<T>();
	}

	protected static Player MakePlayer(Vector3 position)
	{
		GameObject obj = Make("Player", position);
		obj.AddComponent<BoxCollider>();
		obj.AddComponent<Rigidbody>();
		obj.AddComponent<AudioSource>();
		return obj.AddComponent<Player>();
	}

	/// <summary>Steps frames until done() holds, for seconds at the most; says whether it held.</summary>
	protected static bool RunUntil(Func<bool> done, float seconds = 30f)
	{
		for (float t = 0f; t < seconds; t += Dt)
		{
			if (done())
			{
				return true;
			}
			EngineLoop.Step(Dt);
		}
		return done();
	}

	protected static void Run(float seconds)
	{
		RunUntil(() => false, seconds);
	}

	protected static bool Near(Vector3 a, Vector3 b, float within = 0.2f)
	{
		return Vector3.Distance(a, b) <= within;
	}
}
