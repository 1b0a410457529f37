/// <summary>
/// League screen: registers itself as current and starts closed.
/// </summary>
public class Menu_Lig : BaseGUIMenu
{
	public static Menu_Lig current;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
}
