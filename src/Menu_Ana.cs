/*
 * Main menu with new game, load game and shop buttons; the last tab chosen is kept in _menuId,
 * passed on to the new-org screen and reselected by Menu.Show on return.
 */
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_Ana : BaseGUIMenu
{
	public static Menu_Ana current;
	
	public BitControl btn_new_game;
	public BitControl btn_load_game;
	public BitControl btn_shop;
	
	private int _menuId;
	
	protected override void OnAwake()
	{
		current = this;
		Close();
		AddClick(btn_new_game, NewGame_Click);
		AddClick(btn_load_game, LoadGame_Click);
		AddClick(btn_shop, Shop_Click);
	}
	
	protected override void OnShow()
	{
		// The main menu shows without the nav bar.
		NavBar.Hide();
	}
	
	public override int OnGetMenuId()
	{
		return _menuId;
	}
	
	public override bool OnMenuClick(int id)
	{
		_menuId = id;
		// Every tab is accepted, so the highlight always follows the click.
		return true;
	}
	
	void NewGame_Click(object sender, MouseEventArgs e)
	{
		Menu.Show(Menu_YeniOrg.current, _menuId);
	}
	
	void LoadGame_Click(object sender, MouseEventArgs e)
	{
		Menu.Show(Menu_YukleOrg.current);
	}
	
	void Shop_Click(object sender, MouseEventArgs e)
	{
		Menu.Show(Menu_Shop.current);
	}
}
