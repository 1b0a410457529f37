/*
 * Runs the tournament hub. On show it updates group stats once, resolves the user's finished group
 * (advance or elimination), sets the nav bar, and sends the user to the season-end screen once the
 * final is complete. Tabs 0–3 switch between Menu_Oyuncular, Menu_Raundlar and Menu_Gruplar
 * depending on the phase. Next either opens the rounds tab, goes to the season end, or starts the
 * next match through StartMatch. CreateGroups draws the qualifiers from a finished phase into the
 * pairs for the next phase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_Turnuva : BaseGUIMenu
{
	public static Menu_Turnuva current;

	private BitControl _lastBtn;


	protected override void OnAwake()
	{
		current = this;
		Close();
	}



	protected override void OnShow()
	{
		Menu.ShowScore (League.score);



		if (isFirstShow) {
			League.UpdateAllGroupsStats ();
		}

			


		// Status checks stop once the user is eliminated or the final has been reached.
		if (!League.eliminated && League.phase != Phase.final) {
			CheckTournamentStatus ();
		}



		if (League.phase == Phase.final && League.GetGroups (Phase.final) [0].isCompleted) {
			NavBar.Show (this, NavButton.backNext, "exit", "next");
			NavBar.SetTitle (League.org.ad + " - Completed", League.org.flag);
		}  else {
			NavBar.Show (this, League.eliminated ? NavButton.back : NavButton.backNext, "exit", "next match");
			NavBar.SetTitle (League.org.ad, League.org.flag);
		
		}
			

		// The redirect is skipped when coming from Menu_SezonSonu or Menu_Ayarlar, so leaving the
		// season-end screen does not bounce the user straight back.
		if (League.phase == Phase.final && League.GetGroups (Phase.final) [0].isCompleted && Menu.lastMenu != Menu_SezonSonu.current && Menu.lastMenu != Menu_Ayarlar.current) {
			Menu_Gruplar.current.Close ();
			Menu_Raundlar.current.Close ();
			Menu.Show (Menu_SezonSonu.current);
		} else {
			UpdatePanelColors (League.org.kod);
		}
	}







	public override int OnGetMenuId()
	{
		int id = 0;


		MenuItem m = GetComponent<MenuItem>();

		// The default tab is 1 before the group stage, 2 during it and 3 after it, and the icon
		// calls are set for each phase.
		if (League.phase < Phase.groups) {
			id = 1;

			m.ShowIcon (1, false);
			m.ShowIcon (2, true);
			m.ShowIcon (3, true);
		} else if (League.phase == Phase.groups) {
			id = 2;

			m.ShowIcon (1, true);
			m.ShowIcon (2, false);
			m.ShowIcon (3, true);
		} else if (League.phase > Phase.groups) {
			id = 3;

			m.ShowIcon (1, true);
			m.ShowIcon (2, false);
			m.ShowIcon (3, false);
		}
        return id;
    }
    /// <summary>
    /// Returns false for a tab the current phase does not allow. Tab 1 works only before the
    /// groups, tab 2 from the groups on, and tab 3 only after the groups. Tabs 1 and 3 both show
    /// Menu_Raundlar.
    /// </summary>
    public override bool OnMenuClick(int id)
    {
        if (id == 0)
        {
            Menu_Oyuncular.current.Show();
            Menu_Gruplar.current.Close();
            Menu_Raundlar.current.Close();

        }
        else if (id == 1)
        {
            if (League.phase >= Phase.groups)
            {
                return false;
            }

            Menu_Oyuncular.current.Close();
            Menu_Gruplar.current.Close();
            Menu_Raundlar.current.Show();
        }
        else if (id == 2)
        {
            if (League.phase < Phase.groups)
            {
                return false;
            }

            Menu_Oyuncular.current.Close();
            Menu_Gruplar.current.Show();
            Menu_Raundlar.current.Close();


        }
        else if (id == 3)
        {
            if (League.phase <= Phase.groups)
            {
                return false;
            }

            Menu_Oyuncular.current.Close();
            Menu_Gruplar.current.Close();
            Menu_Raundlar.current.Show();
        }
        return true;
    }

    protected override void OnClose()
	{		
		Menu_Oyuncular.current.Close ();
		Menu_Gruplar.current.Close ();
		Menu_Raundlar.current.Close ();
		Menu_Raundlar.current.panelOrg.Visible = false;
		// Passing an empty skin restores the default black and white colours.
		UpdatePanelColors (string.Empty);
	}





	public override void OnBackClick()
	{
		// Back goes to the groups menu when it is visible. Otherwise it returns to Menu_Ana page 0
		// for clubs and page 1 for other team types.
		if (Menu_Gruplar.current.control.Visible) {
			Menu_Gruplar.current.OnBackClick ();
		} else {
			Menu.Show (Menu_Ana.current, League.org.takim_tur == TeamType.club ? 0 : 1);
		}
	}




	public override void OnNextClick()
	{
		// After the groups, the first Next opens the rounds tab if it is hidden. A completed
		// playoff2 group leaves Next doing nothing.
		if (League.phase > Phase.groups && !Menu_Raundlar.current.control.Visible) {
			GetComponent<MenuItem> ().OpenMenu (3);
			return;
		}
	else if (League.phase == Phase.final && League.GetGroups (Phase.final) [0].isCompleted) {
			Menu.Show (Menu_SezonSonu.current);
			return;
		}  else if (League.phase == Phase.playoff2 && League.GetGroup (Phase.playoff2, User.team).isCompleted) {
			return;
		}


		Menu_MacBaslat.StartMatch (StartMatch);
	}










	public void UpdatePanelColors(string skin)
	{
		Color main = Color.black;
		Color pnlBtn = Color.white;

		// Any code not listed, "CL" included, keeps black and white. The four listed codes use one
		// colour for both.
		if (skin == "EL") {
			main = Trans.MakeColor (255, 130, 000);
			pnlBtn = main;
		} else if (skin == "RU18") {
			main = Color.red;
			pnlBtn = main;
		}  else if (skin == "EU16") {
			main = Trans.MakeColor (065, 225, 245);
			pnlBtn = main;
		}  else if (skin == "CA16") {
			main = Trans.MakeColor (200, 195, 0);
			pnlBtn = main;
		}

		Menu.current.pnl_buttons.SetColor (main);
		Menu.current.control.SetColor (pnlBtn);
	}








	private void Menu_Click(object sender, MouseEventArgs e)
	{
		// Each button's Data holds its menu. The previous button is grayed and its menu closed
		// before the clicked one is highlighted and shown.
		BitControl btn = sender as BitControl;

		if (_lastBtn != null) {
			_lastBtn.SetColor (Trans.MakeColor (65, 65, 65, 255));
			(_lastBtn.Data as BaseGUIMenu).Close ();
		}

		_lastBtn = btn;
		_lastBtn.SetColor (Trans.MakeColor (110, 190, 255, 255));
		(_lastBtn.Data as BaseGUIMenu).Show ();
	}




	private void StartMatch()
	{
		// The opponent set up as Rival is whichever side of the user's next-week match is not the
		// user's team.
		int week = League.GetNextWeek (League.phase);
		DataMatch match = League.GetGroup (League.phase, User.team).GetMatch (week, User.team.id);

		if (User.team.id == match.team1.id) {
			Rival.SetupTeam (match.team2);
		} else {
			Rival.SetupTeam (match.team1);
		}

		Game.match = match;
		Game.mode = GameMode.tournament;
	}

		






	private void CheckTournamentStatus()
	{
		GroupManager group = League.GetGroup (League.phase, User.team);
		int rank = group.GetTeamStats (User.team.id).num;

		// In playoffs only rank 1 goes on, from playoff1 to playoff2. In the group stage ranks 1–2
		// advance, and in other phases only rank 1 does. For example, rank 2 advances from the
		// groups but is eliminated in a quarter-final.
		if (group.isCompleted) {

			if (group.phase == Phase.playoff1 || group.phase == Phase.playoff2) {
				if (rank > 1) {
					League.eliminated = true;
				} else if (group.phase == Phase.playoff1) {
					League.phase = Phase.playoff2;
				} else if (group.phase == Phase.playoff2 && !DataFile.Exists("game_" + League.orgId + "_2")) {
					Menu_Raundlar.current.ShowOrgPanel ();
				}				

			} else if ((group.phase == Phase.groups && rank < 3) || rank < 2)  {
				// CA16 jumps from the group stage straight to the quarter-finals, while other
				// organizations move to the next phase value.
				if (League.IsOrg("CA16") && group.phase == Phase.groups) {
					League.phase = Phase.quarterFinals;
				} else {
					League.phase = League.phase + 1;
				}

				CreateGroups (group.phase, League.phase);
			} else {
				League.eliminated = true;
			}

			// The game is saved only when the user's group has completed.
			GameData.Save ();
		}
	}





	/// <summary>
	/// Returns null if no team in the group has that rank.
	/// </summary>
	private DataTeam GetStatsTeam(GroupManager group, int rank)
	{
		foreach (DataMatchStats stats in group.stats) {
			if (stats.num == rank) {
				return stats.team;
			}
		}

		return null;
	}



	private void CreateGroups (Phase oldPhase, Phase nextPhase)
	{
		List<object> list1 = new List<object> ();
		List<object> list2 = new List<object> ();
		List<GroupManager> groups = League.GetGroups (oldPhase);

		// From the group stage, winners go to list1 and runners-up to list2.
		if (oldPhase == Phase.groups) {
			foreach (GroupManager group in groups) {
				foreach (DataMatchStats stats in group.stats) {
					if (stats.num == 1) {
						list1.Add (stats.team);
					}

					if (stats.num == 2) {
						list2.Add (stats.team);
					}
				}
			}


			// With six groups, the third-placed teams of groups 0–3 are added, two to each list.
			// That gives 8 teams per list, or 16 qualifiers.
			if (groups.Count == 6) {
				list1.Add (GetStatsTeam (groups [0], 3));
				list2.Add (GetStatsTeam (groups [1], 3));

				list1.Add (GetStatsTeam (groups [2], 3));
				list2.Add (GetStatsTeam (groups [3], 3));
			}
		} else {
			// In knockout rounds the first half of the winners go to list1 and the rest to list2.
			// For example, 8 groups gives 4 teams in each list.
			int limit = (groups.Count / 2);

			foreach (GroupManager group in groups) {
				foreach (DataMatchStats stats in group.stats) {
					if (stats.num == 1) {
						if (list1.Count < limit) {
							list1.Add (stats.team);
						} else {
							list2.Add (stats.team);
						}
					}
				}
			}
		}



		// Pairs are drawn at random, one team from each list, until either list runs out. Each
		// pair becomes a new group.
		while (list1.Count > 0 && list2.Count > 0) {
			List<DataTeam> teams  = new List<DataTeam> ();

			DataTeam team1 = Geom.SelectRandomObject(list1) as DataTeam;
			DataTeam team2 = Geom.SelectRandomObject(list2) as DataTeam;

			if (oldPhase == Phase.groups) {
				// If both teams came from the same group, team2 is redrawn once to any different
				// team still in list2, but only when at least two remain.
				if (League.GetGroup (Phase.groups, team1) == League.GetGroup (Phase.groups, team2)) {
					while (list2.Count > 1) {
						DataTeam team0 = Geom.SelectRandomObject(list2) as DataTeam;
						if (team2 != team0) {
							team2 = team0;
							break;
						}
					}
				}
			}

			teams.Add (team1);
			teams.Add (team2);
			list1.Remove (team1);
			list2.Remove (team2);


			int type = 1;

			// CL and EL groups before the final are created with type 2; all others use type 1.
			if (nextPhase < Phase.final) {
				if (League.IsOrg ("CL") || League.IsOrg ("EL")) {
					type = 2;
				}
			}


			League.CreateGroup (nextPhase, teams, type);
		}
	}

		
}
