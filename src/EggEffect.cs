/*
 * Binds an egg to the nest it touches. A GenericInteractable on the same object gets first claim.
 * Otherwise an untaken, enabled object tagged Nest is recorded as the egg's nest, marked inNest
 * with its hatch type if empty, or inFullNest if not.
 */
using UnityEngine;

public class EggEffect : MonoBehaviour
{
	public EggDrawing egg;
	public Nest eggNest;
	bool _eggDetected = false;

	void OnTriggerStay(Collider other)
	{
		GenericInteractable interactable = GetComponent<GenericInteractable>();
		if (interactable != null)
		{
			if (interactable.Interact(DrawingType.Egg, this.gameObject))
				return; // do not hatch twice

		}

		// Once either flag is set, later contacts are ignored, so the egg stays with the first
		// nest.
		if (!egg.inNest && !egg.inFullNest)
		{
			if (other.tag == "Nest")
			{
				eggNest = other.GetComponent<Nest>();

				if (!eggNest.enabled)
					return;

				if (eggNest.occupied)
					return;
				
				// FatBird nests are never marked occupied, so several eggs can enter one.
				if (eggNest.hatchType != HatchType.FatBird)
				{
					eggNest.SetOccupied();
				}
				egg.nest = eggNest;
				if (eggNest.IsEmpty())
				{
					egg.inNest = true;
					egg.hatchType = eggNest.hatchType;
				}
				else
				{
					egg.inFullNest = true;
				}
			}
		}
	}
}
