using UnityEngine;

/// <summary>
/// Each blow it takes costs 1 hp and sends "Hit" to its object; the last one also turns interaction
/// off and sends "Explode".
/// </summary>
public class InteractableDestructable : GenericInteractable
{
	public int maxHealth = 3;
	public int hp;

	void Start()
	{
		// Filled at Start, after owners have set maxHealth in their Awake.
		hp = maxHealth;
	}

	public override bool Interact(DrawingType type, GameObject drawing)
	{
		if (!base.Interact(type, drawing))
		{
			return false;
		}
		hp--;
		SendMessage("Hit", SendMessageOptions.DontRequireReceiver);
		if (hp <= 0)
		{
			enableInteraction = false;
			SendMessage("Explode", SendMessageOptions.DontRequireReceiver);
		}
		return true;
	}
}
