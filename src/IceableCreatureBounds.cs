/*
 * A component with no members, which the tests attach to a bat's Bounds child.
 */
using UnityEngine;

public class IceableCreatureBounds : MonoBehaviour
{
}
