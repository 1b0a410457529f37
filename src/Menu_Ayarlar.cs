/// <summary>
/// Settings screen: registers itself as current and starts closed.
/// </summary>
public class Menu_Ayarlar : BaseGUIMenu
{
	public static Menu_Ayarlar current;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
}
