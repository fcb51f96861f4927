/*
 * A singleton component counting attacking dragons, whose Awake sets the instance.
 */
using UnityEngine;

public class GoblinKing : MonoBehaviour
{
	public static GoblinKing instance;

	public int attackingDragons = 0;

	void Awake()
	{
		instance = this;
	}
}
