// The "_menu" scene: the menu frame (Menu, nav bar, login, main menu, shop, new game, choose club, load game, loading, dialog) and the area builders' screens.
using UnityEngine;
using Bitverse.Unity.Gui;

public static class MenuSceneBuilder
{
	/// <summary>
	/// Every screen is a child of the "menu" window. The Menu controller is created last and is
	/// handed the window, pnl_buttons, login and score.
	/// </summary>
	public static void Build()
	{
		BitControl root = Add<BitWindow>("menu", null);
		BitControl score = Add<BitLabel>("score", root);
		BitControl pnl_buttons = Add<BitGroup>("pnl_buttons", root);

		BitControl bar = Add<BitGroup>("navbar", root);
		// Each nav button shows its caption through a "text" label child.
		NavBar nav = bar.gameObject.AddComponent<NavBar>();
		BitControl title = Add<BitGroup>("title", bar);
		nav.title_icon = Add<BitControl>("title_icon", title);
		nav.title_text = Add<BitLabel>("title_text", title);
		nav.btn_back = Add<BitButton>("btn_back", bar);
		Add<BitLabel>("text", nav.btn_back);
		nav.btn_next = Add<BitButton>("btn_next", bar);
		Add<BitLabel>("text", nav.btn_next);

		// The login group holds a tab bar, a login panel, a register panel and two info labels.
		BitControl loginCtl = Add<BitGroup>("login", root);
		MenuLogin login = loginCtl.gameObject.AddComponent<MenuLogin>();
		login.menu_top = Add<BitGroup>("login_top", loginCtl);
		login.btn_girisYap = Button("btn_login_tab", login.menu_top, "Login");
		login.btn_kaydol = Button("btn_register_tab", login.menu_top, "Register");
		login.menu_login = Add<BitGroup>("login_panel", loginCtl);
		login.log_eposta = Add<BitControl>("log_email", login.menu_login);
		login.log_sifre = Add<BitControl>("log_password", login.menu_login);
		login.btn_giris = Button("btn_login", login.menu_login, "Login");
		login.menu_register = Add<BitGroup>("register_panel", loginCtl);
		login.reg_isim = Add<BitControl>("reg_name", login.menu_register);
		login.reg_eposta = Add<BitControl>("reg_email", login.menu_register);
		login.reg_sifre = Add<BitControl>("reg_password", login.menu_register);
		login.btn_bitir = Button("btn_register", login.menu_register, "Register");
		login.info1 = Add<BitLabel>("info1", loginCtl);
		login.info2 = Add<BitLabel>("info2", loginCtl);

		BitControl main = Add<BitGroup>("main", root);
		Menu_Ana ana = main.gameObject.AddComponent<Menu_Ana>();
		// The Club tab is item 0 and National is item 1.
		Tabs(main, "tab_club", "Club", "tab_national", "National");
		ana.btn_new_game = Button("btn_new_game", main, "New Game");
		ana.btn_load_game = Button("btn_load_game", main, "Load Game");
		ana.btn_shop = Button("btn_shop", main, "Shop");

		BitControl shopCtl = Add<BitGroup>("shop", root);
		Menu_Shop shop = shopCtl.gameObject.AddComponent<Menu_Shop>();
		shop.infoText = "SHOP";
		shop.btn_buyNoAds = Button("btn_buy_noads", shopCtl, "Remove Ads");
		shop.text_noAdsPrice = Add<BitLabel>("noads_price", shopCtl);
		// Purchaser sits on the shop group next to Menu_Shop.
		shopCtl.gameObject.AddComponent<Purchaser>();

		BitControl newCtl = Add<BitGroup>("new_game", root);
		newCtl.gameObject.AddComponent<Menu_YeniOrg>().infoText = "NEW GAME";
		Tabs(newCtl, "tab_club", "Club", "tab_national", "National");
		// The "CL" and "CA16" groups sit inside "orgs 1" and "orgs 2".
		Add<BitGroup>("CL", Add<BitGroup>("orgs 1", newCtl));
		Add<BitGroup>("CA16", Add<BitGroup>("orgs 2", newCtl));

		BitControl clubCtl = Add<BitGroup>("choose_club", root);
		Menu_TakimSec takimSec = clubCtl.gameObject.AddComponent<Menu_TakimSec>();
		takimSec.grid = Grid("grid_clubs", clubCtl, "ad", "logo", "guc");
		takimSec.grid.rowColor = Color.black;
		takimSec.btn_b = Button("btn_prev_page", clubCtl, "<");
		takimSec.btn_n = Button("btn_next_page", clubCtl, ">");

		BitControl loadCtl = Add<BitGroup>("load_game", root);
		Menu_YukleOrg yukle = loadCtl.gameObject.AddComponent<Menu_YukleOrg>();
		yukle.infoText = "LOAD GAME";
		yukle.btn_new = Button("btn_new", loadCtl, "New");
		yukle.grid = Grid("grid_saves", loadCtl, "o_logo", "o_ad", "t_logo", "t_ad", "durum");

		// Tournament and tactics screens are added before loading and dialog, so those two come
		// later in the window's children.
		TournamentBuilder.Build(root);
		TacticsBuilder.BuildMenu(root);

		BitControl loading = Add<BitLabel>("loading", root);
		// The loading label and the OK dialog both start hidden.
		loading.Visible = false;
		loading.gameObject.AddComponent<Loading>();
		BitControl dialog = Add<BitGroup>("dialog", root);
		dialog.Visible = false;
		Button("btn_ok", dialog, "OK");
		dialog.gameObject.AddComponent<Dialog>();

		// on the last object, so that its Start (the screen after a match) follows the others'
		Menu menu = new GameObject("menu_controller").AddComponent<Menu>();
		menu.control = root;
		menu.pnl_buttons = pnl_buttons;
		menu.login = loginCtl;
		menu.score = score;
	}

	/// <summary>
	/// A null parent is used for the scene windows and for the prefabs.
	/// </summary>
	public static T Add<T>(string name, BitControl parent) where T : BitControl
	{
		return BitControl.Create<T>(name, parent);
	}

	/// <summary>
	/// Returns the button as a BitControl, so callers that need a BitButton cast it.
	/// </summary>
	public static BitControl Button(string name, BitControl parent, string text)
	{
		BitControl c = Add<BitButton>(name, parent);
		c.Text = text;
		return c;
	}

	// a menu's tab buttons, in id order (MenuItem)
	static void Tabs(BitControl menu, string tab0, string text0, string tab1, string text1)
	{
		// Item order sets the id, so tab0 gets id 0 and tab1 gets id 1.
		menu.gameObject.AddComponent<MenuItem>().items = new BitControl[] { Button(tab0, menu, text0), Button(tab1, menu, text1) };
	}

	// a grid whose row prefab (inactive) has one label per cell name
	public static GridController Grid(string name, BitControl parent, params string[] cells)
	{
		BitControl c = Add<BitGroup>(name, parent);
		GridController grid = c.gameObject.AddComponent<GridController>();
		grid.control = c;
		// The row prefab has no parent and is deactivated, so Commands.Find and Show skip it. A
		// 400×30 row for Grid("grid_saves", …) holds five labels.
		BitControl row = Add<BitGroup>("row", null);
		row.Size = new Size(400, 30);
		foreach (string cell in cells)
			Add<BitLabel>(cell, row);
		row.gameObject.SetActive(false);
		grid.rowPrefab = row.gameObject;
		return grid;
	}
}
