/*
 * Runs the club selection page, ten teams at a time, for the organization being set up in
 * Menu_YeniOrg. _start is the index of the first row on the page. Clicking a row paints it red and
 * records its team. Next writes that team back to Menu_YeniOrg.mTeam and opens Menu_LigBaslat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;


public class Menu_TakimSec : BaseGUIMenu
{
	public static Menu_TakimSec current;

	public GridController grid;
	public BitControl btn_n;
	public BitControl btn_b;

	private DataOrg _org;
	private DataTeam _myTeam;
	private List<DataTeam> _teams;
	private int _start;
	private int _limit = 10;
	private GridRow _selRow;


	protected override void OnAwake()
	{
		current = this;
		Close();
	}



	protected override void OnStart()
	{
		btn_n.MouseClick += new MouseClickEventHandler (Btn_n_MouseClick);
		btn_b.MouseClick += new MouseClickEventHandler (Btn_b_MouseClick);


		grid.RowMouseClick = new MouseClickEventHandler (Row_MouseClick);
		grid.NewRowAdded = new NewRowAddedEventHandler(NewRowAdded);
	}




	protected override void OnShow()
	{
		// The selection is reset on every show, so a team picked earlier is forgotten.
		_start = 0;
		_myTeam = null;
		_selRow = null;
		_org = Menu_YeniOrg.current.mOrg;
		_teams = Menu_YeniOrg.current.mTeams;

		NavBar.Show(this, NavButton.backNext, "back", "next");
		NavBar.SetTitle (_org.ad, _org.flag);

		LoadTeams (grid, 0);
	}


	private void Btn_n_MouseClick(object sender, MouseEventArgs e)
	{
		_start += _limit;

		// Paging forward wraps to the start. With 25 teams the offsets go 0, 10, 20, 0.
		if (_start >= _teams.Count) {
			_start = 0;
		}

		LoadTeams (grid, _start);
	}



	private void Btn_b_MouseClick(object sender, MouseEventArgs e)
	{
		_start -= _limit;

		if (_start < 0) {
			// Paging back from 0 jumps to the last page. With 25 teams this gives 25 − 5 = 20.
			_start = _teams.Count - (_teams.Count % _limit);
		}

		if (_start == _teams.Count) {
			// When Count is an exact multiple of ten, the step above lands on Count itself. For
			// example, 30 teams gives 30, which becomes 20.
			_start = _teams.Count - _limit;
		}

		LoadTeams (grid, _start);
	}




	private void LoadTeams (GridController grid, int start)
	{
		DataTable data = new DataTable ();

		// The last page may have fewer than _limit rows.
		for (int i = start; i < start + _limit && i < _teams.Count; i++) {
			DataTeam team = _teams [i];
			Dictionary<string, object> row = data.NewRow ();
			row ["team"] = team;
			row ["id"] = team.id;
			row ["ad"] = team.ad;
			row ["logo"] = team.logo;
			row ["guc"] = Menu.GetStarIcon (1, team.guc);
		}

		grid.BindTable (data);
	}



	private void Row_MouseClick(object sender, MouseEventArgs e)
	{
		GridRow row = sender as GridRow;

		if (_selRow != null) {
			_selRow.control.SetColor (Color.black);
		}

		_selRow = row;
		_selRow.control.SetColor (Color.red);
		_myTeam = _selRow.items ["team"] as DataTeam;
	}



	private void NewRowAdded(object sender, GridRow row)
	{
		// Rebinding the grid creates new rows. Matching by id moves the selection and its red
		// highlight onto the new row when the chosen team's page is shown again.
		if (_selRow != null && _selRow.items["id"].ToString() == row.items["id"].ToString()) {
			_selRow = row;
			_selRow.control.SetColor (Color.red);
			_myTeam = _selRow.items ["team"] as DataTeam;
		}
	}









	public override void OnBackClick()
	{
		Menu.Show (Menu_YeniOrg.current);
	}




	public override void OnNextClick()
	{
		if (_myTeam != null) {
			Menu_YeniOrg.current.mTeam = _myTeam;
			Menu.Show (Menu_LigBaslat.current);
		} else {
			// With no team chosen, the title is changed to prompt for a selection.
			NavBar.SetTitle ("Select Your Club");
		}
	}
}
