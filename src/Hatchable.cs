/*
 * On Start, picks the nearest Nest in the scene by a linear scan and registers itself as that
 * nest's hatchable.
 */
using UnityEngine;

public class Hatchable : MonoBehaviour
{
	public Nest nest;

	protected virtual void Start()
	{
		Nest[] nests = FindObjectsOfType<Nest>();
		// With no nests in the scene the inspector value is kept.
		if (nests.Length > 0)
		{
			nest = nests[0];
			float dist = Vector3.Distance(nest.transform.position, transform.position);
			foreach (Nest thisNest in nests)
			{
				float thisDist = Vector3.Distance(thisNest.transform.position, transform.position);
				if (thisDist < dist)
				{
					dist = thisDist;
					nest = thisNest;
				}
			}
		}
		if (nest)
		{
			nest.hatchable = this;
		}
	}
}
