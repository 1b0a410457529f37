/// <summary>
/// An enum that declares no members.
/// </summary>
public enum Dutys
{
}
