// A stand-in for the game's cutscene player, which is not part of these sources: it counts the
// actions reported finished.
using UnityEngine;

public class CutsceneController : MonoBehaviour
{
	public static CutsceneController instance;

	public int finishedActions = 0;

	void Awake()
	{
		instance = this;
	}

	public void FinishAction()
	{
		finishedActions++;
	}
}
