public class Menu_LigBaslat : BaseGUIMenu
{
	public static Menu_LigBaslat current;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
	}
	
	// from Choose club: the tournament start with the chosen club; back from there: Choose club again
	protected override void OnShow()
	{
		if(Menu.lastMenu == Menu_TakimSec.current)
		{
			Menu_TurnuvaBaslat.current.StartTournament(League.score, null, Menu_YeniOrg.current.mOrg, Menu_YeniOrg.current.mTeam.id, null);
		}
		else
		{
			Menu.Show(Menu_TakimSec.current);
		}
	}
}
