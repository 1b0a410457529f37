/// <summary>
/// Finds a child control by name through the parent's FindControl.
/// </summary>
public static class Gui
{
	public static BitControl GetControl(BitControl parent, string name)
	{
		return parent.FindControl(name);
	}
}
