/*
 * Lets the user pick a formation from a grid and drag player handlers on the tactics board.
 * Choosing a different formation applies it through Tactics, saves it, and reloads Menu_Oyuncular.
 * Selecting a handler grabs it and makes it half transparent, and mouse moves over the board
 * reposition it. Releasing it snaps it to the nearest active point, swapping it with the handler
 * there; the tactics are saved only when a swap happens.
 */
using System;
using UnityEngine;
using Bitverse.Unity.Gui;


public class Menu_Taktik : BaseGUIMenu
{
	public static Menu_Taktik current;


	public GridController grid;


	private GridRow _selRow;
	private TacticsEditorHandler _handler;



	protected override void OnAwake()
	{
		current = this;
		Close();
	}



	protected override void OnStart()
	{
		grid.NewRowAdded = new NewRowAddedEventHandler(NewRowAdded);
		grid.RowMouseClick = new MouseClickEventHandler (Row_MouseClick);
		TacticsEditor.areaControl.MouseMove += new MouseMoveEventHandler(AreaControl_MouseMove);
	}

	protected override void OnShow()
	{
		// Load runs only on the first show, so the handler callbacks are attached once.
		if (isFirstShow)
			Load();
	}



	public void Load()
	{	
		GetControl ("takim_logo").Image = User.team.logo;
		GetControl ("takim_ad").Text = User.team.ad.ToUpper () + "    -    FORMATION";

		LoadFormations ();


		foreach (Player pl in User.players) {
			pl.tacticsHandler.OnHandlerSelect = OnHandlerSelect;
			pl.tacticsHandler.OnHandlerUnSelect = OnHandlerUnSelect;
		}
	}


	private void LoadFormations()
	{
		DataTable table = new DataTable ();
		// The keys are cast straight to Formation, so each key must match that enum's value.
		table.AddKeyRow ("0", "4 - 5 - 1");
		table.AddKeyRow ("1", "4 - 4 - 2");
		table.AddKeyRow ("2", "4 - 3 - 3");
		table.AddKeyRow ("3", "3 - 5 - 2");
		table.AddKeyRow ("4", "3 - 4 - 3");

		grid.BindTable (table);
	}





	private void NewRowAdded(object sender, GridRow row)
	{
		row.control.playSound = true;

		// The row for the active formation gets the green highlight when the grid is built.
		if (Tactics.current.activeFormation == (Formation) row.intValue ("key")) {
			_selRow = row;
			_selRow.control.SetColor (Trans.MakeColor (70, 170, 000));
		}
	}




	private void Row_MouseClick(object sender, MouseEventArgs e)
	{
		GridRow row = sender as GridRow;
		Formation formation = (Formation) row.intValue ("key");

		if (_selRow != null) {
			// The previously selected row goes back to the dim green colour.
			_selRow.control.SetColor (Trans.MakeColor (60, 80, 60));
		}

		_selRow = row;
		_selRow.control.SetColor (Trans.MakeColor (70, 170, 000));


		if (formation != Tactics.current.activeFormation) {
			Tactics.SelectFormation (formation, true);
			Tactics.Save ();
			Menu_Oyuncular.current.LoadPlayers (GridAnim.none);
		}
	}






	private void OnHandlerSelect(TacticsEditorHandler handler)
	{
		// Only one handler is held at a time. Further selects are ignored until DoHandlerBreak
		// clears _handler.
		if (_handler == null) {
			_handler = handler;
			JQ.SetOpacity (handler.control, 0.5f, true);
		}
	}


	private void AreaControl_MouseMove(object sender, Vector2 pos)
	{
		if (_handler != null) {
			// The handler is placed offset from the pointer. For example, a 40-high handler with
			// the pointer at (300, 200) is placed at (290, 125).
			pos.x -= 10;
			pos.y -= _handler.control.Size.Height + 35;
			_handler.Coord = pos;
		}
	}


	private void OnHandlerUnSelect(TacticsEditorHandler handler)
	{
		// Resolving the drop is delayed by 0.1 seconds through Invoke.
		Invoke ("DoHandlerBreak", 0.1f);
	}



	private void DoHandlerBreak()
	{
		if (_handler != null) {
			JQ.SetOpacity (_handler.control, 1, true);

			bool swap = false;
			TacticalPoint point = TacticsEditor.GetNearActivePoint (_handler.Coord);

			// If the target point belongs to another handler, that handler is moved to the dragged
			// handler's old point first. The dragged handler then takes the target. If the nearest
			// point is its own, it just snaps back.
			if (_handler.point != point) {
				swap = true;
				point.handler.FocusPoint (_handler.point, true);
			}
			_handler.FocusPoint (point, true);

			_handler = null;


			if (swap) {
				Tactics.Save ();
			}
		}
	}
}
