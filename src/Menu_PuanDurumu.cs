/*
 * Standings screen: registers itself as current and starts closed.
 */
using Bitverse.Unity.Gui;

public class Menu_PuanDurumu : BaseGUIMenu
{
	public static Menu_PuanDurumu current;
	
	public BitControl panelOrg;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
}
