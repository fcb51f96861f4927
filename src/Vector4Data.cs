/// <summary>
/// A struct with no fields, so all its instances are alike.
/// </summary>
public struct Vector4Data
{
}
