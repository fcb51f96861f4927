/*
 * A component holding an egg's nest flags, nest reference and hatch type.
 */
using UnityEngine;

public class EggDrawing : MonoBehaviour
{
	public bool inNest = false;
	public bool inFullNest = false;
	public Nest nest;
	public HatchType hatchType;
}
