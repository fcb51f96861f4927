/*
 * An EnemyMoving that also holds left and right flipper transforms.
 */
using UnityEngine;

public class EnemySnake : EnemyMoving
{
	public Transform snakeFlipperLeft;
	public Transform snakeFlipperRight;
}
