using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Keeps the DLC's completed puzzles in a save file, one ID a line: read back in Awake, written
/// when DLCneedsToSave is set.
/// </summary>
public class SaveGameManager : MonoBehaviour
{
	public static SaveGameManager instance;

	public DrawnBelowData drawnBelowData = new DrawnBelowData();
	public bool DLCneedsToSave = false;

	public static string SavePath
	{
		get { return Path.Combine(Application.persistentDataPath, "dlc.save"); }
	}

	void Awake()
	{
		instance = this;
		if (File.Exists(SavePath))
		{
			drawnBelowData.completedPuzzles = new List<string>(File.ReadAllLines(SavePath));
		}
	}

	void LateUpdate()
	{
		if (DLCneedsToSave)
		{
			File.WriteAllLines(SavePath, drawnBelowData.completedPuzzles);
			DLCneedsToSave = false;
		}
	}
}
