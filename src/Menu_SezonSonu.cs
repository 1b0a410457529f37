/*
 * Shows the season-end champion screen for the current organization: its name and flag, the
 * winning team's name and logo, and a cup image chosen by organization. OnShow lays out the panel
 * and cup, fills the texts, hides three stars and three glares, and schedules StartAnims one
 * second later. StartAnims places each glare relative to the cup and starts staggered star and
 * glare animations. Each glare then keeps rescheduling itself until the menu control is hidden.
 */
using System;
using UnityEngine;
using Bitverse.Unity.Gui;
using System.Collections.Generic;

public class Menu_SezonSonu : BaseGUIMenu
{
	public static Menu_SezonSonu current;
	public List<BitControl> stars;
	public List<BitControl> glares;
	public List<Texture2D> cups;


	protected override void OnAwake()
	{
		current = this;

		Close();
	}



	protected override void OnStart()
	{

	}


	protected override void OnShow()
	{
		NavBar.Show(this, NavButton.next, "back", "next");
		DataOrg org = League.org;
		// The champion is read as stats[0] of group 0 in the current phase, so this depends on the
		// order of that stats list.
		DataTeam team = League.GetGroups(League.phase) [0].stats [0].team;


		// For a club organization with num 1, the league tab is switched to item 0, the standings
		// panels are hidden, and the panel and cup are pinned at x=720 and x=740. Otherwise both
		// go to Screen.width / 2.5, for example 768 on a 1920-wide screen.
		if (org.takim_tur == TeamType.club && org.num == 1) {
			Menu_Lig.current.OnMenuClick (0);
			Menu_PuanDurumu.current.panelOrg.Visible = false;
			Menu_PuanDurumu.current.GetControl ("panel fixture").Visible = false;
			GetControl ("panel").Location = new Point (720,GetControl ("panel").Location.Y);
			GetControl ("cup").Location = new Point (740,GetControl ("cup").Location.Y);
		} else {
			Menu_Raundlar.current.Close ();
			GetControl ("panel").Location = new Point (Screen.width / 2.5f, GetControl ("panel").Location.Y);
			GetControl ("cup").Location = new Point (Screen.width / 2.5f, GetControl ("cup").Location.Y);
		}

		// Each glare's starting location is stored once as an offset from the cup. StartAnims adds
		// that offset to the cup's position, so storing it again on later shows would compound the
		// offset.
		if (isFirstShow) {
			foreach (BitControl glare in glares) {
				glare.Data = glare.Location.Position;
				glare.Parent = window;
			}
		}



		LoadCupImage ();
		control.FindControl ("org_ad").Text = org.ad + " Champion";
		control.FindControl ("org_flag").Image = org.flag;
		control.FindControl ("takim_ad").Text = team.ad.ToUpper();
		control.FindControl ("takim_logo").Image = team.logo;

		// Indices 0–2 are used directly, so stars and glares each need at least three entries.
		JQ.Hide (stars [0]);
		JQ.Hide (stars [1]);
		JQ.Hide (stars [2]);
		JQ.Hide (glares [0]);
		JQ.Hide (glares [1]);
		JQ.Hide (glares [2]);
		Invoke ("StartAnims", 1);
	}


	private void StartAnims()
	{
		foreach (BitControl glare in glares) {
			Vector2 loc = GetControl ("cup").Location.Position + (Vector2) glare.Data;
			glare.Location = new Point (loc);
		}

		JQ.Trigger (0.5f, Do_ScaleStar, stars [0]);
		JQ.Trigger (0.75f, Do_ScaleStar, stars [1]);
		JQ.Trigger (1f, Do_ScaleStar, stars [2]);

		JQ.Trigger (1f, Do_ScaleGlare, glares [0]);
		JQ.Trigger (1.5f, Do_ScaleGlare, glares [1]);
		JQ.Trigger (2f, Do_ScaleGlare, glares [2]);
	}

    
	private void LoadCupImage()
	{
		// cups[0] is the default for any organization not listed below, so cups needs six entries
		// to cover every branch.
		Texture2D img = cups [0];


		if (League.org.takim_tur == TeamType.club && League.org.num == 1) {
			img = cups [0];
		} else if (League.IsOrg ("EL")) {
			img = cups [1];
		} else if (League.IsOrg ("CL")) {
			img = cups [2];
		}  else if (League.IsOrg ("CA16")) {
			img = cups [3];
		}  else if (League.IsOrg ("EU16")) {
			img = cups [4];
		}  else if (League.IsOrg ("RU18")) {
			img = cups [5];
		} 

		(GetControl ("cup") as BitGroup).bgImage = img;
	}


	protected override void OnClose()
	{
		Menu_PuanDurumu.current.GetControl ("panel fixture").Visible = true;
	}





	public override void OnBackClick()
	{

	}


	public override void OnNextClick()
	{
		Menu.Show (Menu.lastMenu, 0);
	}


	private void Update()
	{
		// Pressing A replays OnShow.
		if (Input.GetKeyUp (KeyCode.A)) {
			OnShow ();
		}
	}


	private void Do_ScaleStar(BitControl c)
	{
		JQ.Show (c);
		// The completion callback Do_ScaleStar2 runs a second scale after this one finishes.
		JQ.Scale (c, 0.01f, 2.25f, 2f, Do_ScaleStar2);
	}

	private void Do_ScaleStar2(BitControl c)
	{
		JQ.Scale (c, 1f, 1.5f);
	}




	private void Do_ScaleGlare(BitControl c)
	{
		JQ.Rotate(c, 100, 50f);
		JQ.Fade(c, 0, 1f, 1f);
		JQ.Scale(c, 0.1f, 1.75f, 1f, Do_ScaleGlare2);
	}



	/// <summary>
	/// Do_ScaleGlare and this method call each other in a loop. The visibility check is the only
	/// exit, so the loop stops once the menu is hidden.
	/// </summary>
	private void Do_ScaleGlare2(BitControl c)
	{
		if (!control.Visible) {
			return;
		}

		JQ.Fade(c, 0, 0.5f);
		JQ.Scale(c, 0.1f, 0.5f);

		// The delay is 0.02 × Geom.Randomize(200, 600), which gives 4 to 12 seconds if Randomize
		// returns values in that range.
		JQ.Trigger (0.02f * Geom.Randomize (200, 600), Do_ScaleGlare, c);
	}
}
