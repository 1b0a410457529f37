/// <summary>
/// Names no values at all; a variable of this type defaults to zero.
/// </summary>
public enum WingSide
{
}
