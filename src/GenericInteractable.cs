using UnityEngine;

/// <summary>
/// Takes drawings of its own type while interaction is enabled.
/// </summary>
public class GenericInteractable : MonoBehaviour
{
	public DrawingType drawingType;
	public bool enableInteraction = true;

	/// <summary>
	/// Says whether the drawing was taken.
	/// </summary>
	public virtual bool Interact(DrawingType type, GameObject drawing)
	{
		return enableInteraction && type == drawingType;
	}
}
