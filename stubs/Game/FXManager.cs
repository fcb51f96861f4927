// A stand-in for the game's effects, which are art: an effect is a blank object named after it,
// kept at its place for its time.
using UnityEngine;
using System.Collections;

public class FXManager : MonoBehaviour
{
	public static FXManager instance;

	void Awake()
	{
		instance = this;
	}

	public void Show(FXType type, Vector3 position, float time, bool flip, Transform parent)
	{
		GameObject fx = new GameObject(type.ToString());
		fx.transform.parent = parent;
		fx.transform.position = position;
		if (flip)
		{
			fx.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		StartCoroutine(RemoveAfter(fx, time));
	}

	IEnumerator RemoveAfter(GameObject fx, float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(fx);
	}
}
