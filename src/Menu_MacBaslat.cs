using UnityEngine.SceneManagement;

public static class Menu_MacBaslat
{
	private static bool _inMatch;
	
	public static void StartMatch(NotifyEvent callBack)
	{
		callBack();
		_inMatch = true;
		SceneManager.LoadScene("game");
	}
	
	// called when the menu scene starts: true when it comes back from the match scene
	public static bool ReturnFromMatch()
	{
		if(!_inMatch) { return false; }
		_inMatch = false;
		
		if(Game.match.played)
		{
			foreach(var g in League.GetGroups(League.phase)) { g.PlayWeek(Game.match.week); }
			League.UpdateAllGroupsStats();
			GameData.Save();
		}
		return true;
	}
}
