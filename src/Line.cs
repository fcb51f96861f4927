/// <summary>
/// A plain class that declares no members or behaviour.
/// </summary>
public class Line
{
}
