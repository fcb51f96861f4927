using UnityEngine;

/// <summary>
/// A nest that one hatchable lives in; its collider is tagged "Nest" so eggs can find it.
/// </summary>
public class Nest : MonoBehaviour
{
	public bool limitBillboard;
	public Feather feather;
	public Feather[] extraFeathers = new Feather[0];
	public Transform midPoint;
	public Transform dropOff;
	public Hatchable hatchable;
	public HatchType hatchType;
	public bool occupied;

	public void SetOccupied()
	{
		occupied = true;
	}

	public bool IsEmpty()
	{
		return !hatchable;
	}
}
