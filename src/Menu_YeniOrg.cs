/*
 * Shows every org as a clickable control named by its kod. Clicking one stores the org and its
 * sorted teams in mOrg and mTeams, then opens a club or national setup menu, which can read those
 * public fields. OnMenuClick switches between the "orgs 1" and "orgs 2" panels and remembers the
 * tab for the back button.
 */
using UnityEngine;
using Bitverse.Unity.Gui;
using System.Collections.Generic;

public class Menu_YeniOrg : BaseGUIMenu
{
	public static Menu_YeniOrg current;
	
	//========================
	
	private List<DataOrg> _orgs;
	private int _menuId;
	
	public DataOrg mOrg;		//mySelectedOrg
	public DataTeam mTeam;		//myTeam
	public List<DataTeam> mTeams;
	
	//========================
	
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
		NavBar.Show(this, NavButton.back, "back", "next");
		
		// Controls are bound only on the first show, so click handlers are not added twice.
		if(isFirstShow)
		{
			_orgs = DataManager.CreateOrgs(TeamType.all);
			
			foreach(var org in _orgs)
			{
				BitControl itm = GetControl(org.kod);
				
				// Orgs with no control of the same kod are skipped.
				if(itm == null) { continue; }
				
				itm.Data = org;
				itm.Color = Trans.MakeColorOne(220, 255);
				itm.enterColor = Color.white;
				(itm as BitGroup).bgImage = org.logo as Texture2D;
				
				AddClick(itm, Org_Click);
			}
		}
	}
	
	public override void OnBackClick()
	{
		Menu.Show(Menu_Ana.current, _menuId);
	}
	
	public override void OnNextClick()
	{
	}
	
	public override bool OnMenuClick(int id)
	{
		if(id == 0)
		{
			JQ.Show(GetControl("orgs 1"));
			JQ.Hide(GetControl("orgs 2"));
		}
		else
		{
			JQ.Hide(GetControl("orgs 1"));
			JQ.Show(GetControl("orgs 2"));
		}
		
		// OnBackClick hands this id back to Menu_Ana.
		_menuId = id;
		
		return true;
	}
	
	//========================
	
	void Org_Click(object sender, MouseEventArgs e)
	{
		StartNewOrg((sender as BitControl).Data as DataOrg);
	}
	
	void StartNewOrg(DataOrg org)
	{
		mOrg = org;
		// Clears any team chosen for an earlier org.
		mTeam = null;
		
		// Club orgs list their own teams; national orgs list all national teams of the org's
		// bolge.
		if(mOrg.takim_tur == TeamType.club)
		{
			mTeams = DataManager.CreateTeams(mOrg.id);
		}
		else if(mOrg.takim_tur == TeamType.national)
		{
			mTeams = DataManager.CreateTeams(mOrg.takim_tur, mOrg.bolge);
		}
		
		foreach(var itm in mTeams) { itm.DefineOrg(mOrg.num); }
		mTeams.Sort((x, y) => x.ad.CompareTo(y.ad));
		
		
		if(mOrg.takim_tur == TeamType.club)
		{
			Menu.Show(Menu_TakimSec.current);
		}
		else if(mOrg.takim_tur == TeamType.national)
		{
			Menu.Show(Menu_KupaBaslat.current);
		}
	}
}
