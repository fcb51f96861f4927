// A stand-in for the Unity engine, which these machines lack: its built-in components, kept plain.
// Nothing is drawn, played or simulated: box colliders meet as triggers (EngineLoop), and the
// animator holds its parameters and current state with no state machine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Renderer : Component
	{
		Material _material;
		public bool enabled = true;

		/// <summary>Made on first use.</summary>
		public Material material
		{
			get { return _material ?? (_material = new Material()); }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>Centre and size scaled by localScale; rotation is ignored.</summary>
		internal bool Overlaps(BoxCollider other)
		{
			Vector3 gap = Centre() - other.Centre();
			Vector3 reach = (Extents() + other.Extents());
			return Mathf.Abs(gap.x) < reach.x && Mathf.Abs(gap.y) < reach.y && Mathf.Abs(gap.z) < reach.z;
		}

		Vector3 Centre()
		{
			return transform.position + Vector3.Scale(center, transform.localScale);
		}

		Vector3 Extents()
		{
			Vector3 box = Vector3.Scale(size, transform.localScale);
			return new Vector3(Mathf.Abs(box.x), Mathf.Abs(box.y), Mathf.Abs(box.z)) / 2f;
		}
	}

	public enum ForceMode
	{
		Impulse
	}

	/// <summary>Holds its body's state; it does not move it.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>An impulse changes the velocity of this unit mass at once.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force;
		}
	}

	public enum AvatarIKGoal
	{
		RightHand
	}

	public struct AnimatorStateInfo
	{
		readonly string _name;

		internal AnimatorStateInfo(string name)
		{
			_name = name;
		}

		public bool IsName(string name)
		{
			return _name == name;
		}
	}

	/// <summary>Triggers are bools that stay set: no state machine consumes them.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> _parameters = new Dictionary<string, float>();
		readonly Dictionary<AvatarIKGoal, Vector3> _ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
		readonly Dictionary<AvatarIKGoal, Quaternion> _ikRotations = new Dictionary<AvatarIKGoal, Quaternion>();
		readonly Dictionary<AvatarIKGoal, float> _ikPositionWeights = new Dictionary<AvatarIKGoal, float>();
		string _state;

		public void SetFloat(string name, float value) { _parameters[name] = value; }
		public float GetFloat(string name) { return _parameters.GetValueOrDefault(name); }
		public void SetInteger(string name, int value) { SetFloat(name, value); }
		public void SetBool(string name, bool value) { SetFloat(name, value ? 1f : 0f); }
		public bool GetBool(string name) { return GetFloat(name) != 0f; }
		public void SetTrigger(string name) { SetBool(name, true); }

		public void Play(string stateName) { _state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(_state); }

		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { _ikPositions[goal] = goalPosition; }
		public Vector3 GetIKPosition(AvatarIKGoal goal) { return _ikPositions.GetValueOrDefault(goal); }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { _ikRotations[goal] = goalRotation; }
		public Quaternion GetIKRotation(AvatarIKGoal goal) { return _ikRotations.GetValueOrDefault(goal, Quaternion.identity); }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { _ikPositionWeights[goal] = value; }
		public float GetIKPositionWeight(AvatarIKGoal goal) { return _ikPositionWeights.GetValueOrDefault(goal); }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
	}

	public class AudioClip : Object
	{
	}

	/// <summary>No sound is made.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		/// <summary>The asset that EngineLoop.AddAsset put at that path, or null.</summary>
		public static Object Load(string path)
		{
			return EngineLoop.assets.GetValueOrDefault(path);
		}
	}

	public static class Application
	{
		/// <summary>A folder of this machine's temporary files, made once.</summary>
		public static string persistentDataPath { get; } = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-persistent-data")).FullName;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}
}
