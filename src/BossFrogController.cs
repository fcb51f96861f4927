/*
 * SkipToLeap queues Special1 on every frog that is not disabled, delayed by leapWarningTime.
 * RemoveDeadFrogs prunes the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the boss fight's frogs.
/// </summary>
public class BossFrogController : MonoBehaviour
{
	public List<EnemyBossFrog> frogs = new List<EnemyBossFrog>();
	public float leapWarningTime = 2f;

	public void SkipToLeap()
	{
		foreach (EnemyBossFrog frog in frogs)
		{
			if (!frog.IsDisabled())
			{
				frog.SetNextAction(CreatureAction.Special1, leapWarningTime);
			}
		}
	}

	public void RemoveDeadFrogs()
	{
		// The !frog test also catches destroyed frogs, so entries that Destroy has taken out of
		// the scene are dropped too.
		frogs.RemoveAll(frog => !frog || frog.currentAction == CreatureAction.Dead);
	}
}
