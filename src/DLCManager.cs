/*
 * Awake makes this the instance, which holds the DLC flag and current room.
 */
using UnityEngine;

public class DLCManager : MonoBehaviour
{
	public static DLCManager instance;

	public bool isDLC = false;
	public string currentRoom = "";

	void Awake()
	{
		instance = this;
	}
}
