/// <summary>
/// A Creature that adds no members, so it behaves exactly as Creature.
/// </summary>
public class Enemy : Creature
{
}
