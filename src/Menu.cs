/*
 * Switches the menu scene's screens, one open at a time: Show closes the current one, remembers it
 * as lastMenu, shows the new one and selects a tab in its MenuItem. Start reopens the tournament
 * screen after a match, and OnLogin opens the shop or the main menu.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public static Menu current;
	public static BaseGUIMenu lastMenu;
	
	public BitControl control;
	public BitControl pnl_buttons;
	public BitControl login;
	public BitControl score;
	
	private BaseGUIMenu _menu;
	
	void Awake()
	{
		current = this;
	}
	
	void Start()
	{
		if(Menu_MacBaslat.ReturnFromMatch()) { Open(Menu_Turnuva.current); }
	}
	
	public void OnLogin()
	{
		Open(ShopData.current.showMenu ? (BaseGUIMenu) Menu_Shop.current : Menu_Ana.current);
	}
	
	void Open(BaseGUIMenu menu)
	{
		login.Visible = false;
		Show(menu);
	}
	
	public static void Show(BaseGUIMenu menu, int id = -1)
	{
		if(current._menu != null) { current._menu.Close(); }
		
		// lastMenu is set before the new menu shows, so its OnShow can read where it came from.
		lastMenu = current._menu;
		current._menu = menu;
		menu.Show();
		
		// OnShow may have moved on to another menu
		MenuItem item = menu.GetComponent<MenuItem>();
		// An id below 0 means the tab comes from the menu's own OnGetMenuId.
		if(item != null && current._menu == menu) { item.OpenMenu(id < 0 ? menu.OnGetMenuId() : id); }
	}
	
	public static void ShowScore(int score)
	{
		current.score.Text = score.ToString();
	}
	
	public static void SetTitle(string text)
	{
		NavBar.SetTitle(text);
	}
	
	public static Texture GetStarIcon(int size, int guc)
	{
		// Example: size 1 and guc 3 load "stars/1_3".
		return Resources.Load<Texture>("stars/" + size + "_" + guc);
	}
}
