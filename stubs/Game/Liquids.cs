// A stand-in for the game's liquid simulation, which is not part of these sources: no liquid is
// ever touched.
using UnityEngine;

public class Liquids : MonoBehaviour
{
	public static Liquids instance;

	void Awake()
	{
		instance = this;
	}

	public void CheckCollision(Creature creature)
	{
	}
}
