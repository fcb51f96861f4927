/// <summary>
/// An EnemyMoving that adds nothing and behaves exactly as EnemyMoving.
/// </summary>
public class EnemyRat : EnemyMoving
{
}
