/*
 * Tests the menu flow from login through shop, main menu, new game, club choice, paging and load
 * game, and also the navbar. Each test begins with Reload or Login, which reload the menu scene
 * and by default delete the saved files, so no Dispose is needed. Login(false) keeps the files one
 * test step saved, so a following step sees them. Screens are driven with Run commands and read by
 * control path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Harness;

[Collection("game")]
public class MenuTests
{
	[Fact]
	public void Login_SwitchesPanels_ShowsTypedText_SavesAKnownPair_AndFillsItInAtTheNextStart()
	{
		Reload();
		// With no saved files the login fields show their placeholder texts.
		Assert.Equal("eposta 00000", Control("log_email").Text + " " + Control("log_password").Text);
		Run("click btn_register_tab");
		Assert.Null(Control("login_panel"));
		Assert.Equal("isim eposta sifre", Control("reg_name").Text + " " + Control("reg_email").Text + " " + Control("reg_password").Text);
		// Typing goes through the enter and key commands, as a user would type.
		Run("click btn_login_tab", "enter log_email", "key demo@example.com", "key", "enter log_password", "key secret1", "key");
		Assert.Equal("demo@example.com", Control("log_email").Text);
		Run("click btn_login");
		Assert.Null(Control("login"));
		Assert.NotNull(Control("shop"));
		// Reload(false) keeps the saved files, so the pair saved by the successful login is filled
		// in.
		Reload(false);
		Assert.Equal("demo@example.com secret1", Control("log_email").Text + " " + Control("log_password").Text);
	}

	[Fact]
	public void Login_RefusesFiveCharacterFields_ClearsThePasswordOfAnUnknownPair_AndReportsNoConnection()
	{
		Reload();
		// An email of five characters, and then a password of five, both give the short error.
		Control("log_email").Text = "a@b.c";
		Control("log_password").Text = "secret1";
		Run("click btn_login");
		Assert.Equal("Hatalı giriş!", Control("info1").Text);
		Control("log_email").Text = "demo@example.com";
		Control("log_password").Text = "12345";
		Run("click btn_login");
		Assert.Equal("Hatalı giriş!", Control("info1").Text);
		// A wrong password for a known email gives the longer message and empties the password
		// field.
		Control("log_password").Text = "wrong1";
		Run("click btn_login");
		Assert.Equal("Hatalı giriş! Şifrenizi unuttuysanız talep ediniz.", Control("info1").Text);
		Assert.Equal("", Control("log_password").Text);
		string url = Environment.GetEnvironmentVariable("SERVER_URL");
		// A fresh free port has nothing listening, so the login cannot connect. The old URL is put
		// back in finally, so later tests still reach the server.
		Environment.SetEnvironmentVariable("SERVER_URL", FreeUrl());
		Control("log_password").Text = "secret1";
		try
		{
			Run("click btn_login");
		}
		finally
		{
			Environment.SetEnvironmentVariable("SERVER_URL", url);
		}
		Assert.StartsWith("Bağlantı hatası!", Control("info1").Text);
		Assert.NotNull(Control("login_panel"));
		// A failed connection saves no user file.
		Assert.False(File.Exists(Path.Combine(dataPath, "wmusr.dat")));
	}

	[Fact]
	public void MainMenu_FollowsTheShopAtFirst_KeepsTheTab_AndOpensNewGameLoadGameAndShop()
	{
		// With no saved files the shop shows first, and its next button leads to the main menu.
		Login(pastShop: false);
		Assert.Null(Control("main"));
		Run("click btn_next", "click tab_national", "click btn_new_game");
		Assert.NotNull(Control("new_game/orgs 2"));
		Assert.Null(Control("new_game/orgs 1"));
		Run("click btn_back");
		// The national tab keeps its selected colour after going into new game and back.
		Assert.Equal(Trans.MakeColor(110, 190, 255), Control("main/tab_national").Color);
		Run("click btn_load_game");
		Assert.NotNull(Control("load_game"));
		Run("click btn_back", "click btn_shop");
		Assert.NotNull(Control("shop"));
	}

	[Fact]
	public void NewGame_ListsTheOrgsTeamsByNameWithCupPots_ClubsGoToChooseClub_NationsToCupStart()
	{
		Login();
		Run("click btn_new_game", "click CL");
		List<DataTeam> teams = Menu_YeniOrg.current.mTeams;
		List<string> names = teams.ConvertAll(t => t.ad);
		List<string> sorted = new List<string>(names);
		sorted.Sort();
		Assert.Equal(sorted, names);
		// The Champions Cup lists 32 clubs, sorted by name, each with a cup pot equal to its pot.
		Assert.Equal(32, teams.Count);
		Assert.True(teams.TrueForAll(t => t.tur == TeamType.club && t.torba > 0 && t.torba == t.kupaTorba));
		Assert.Equal(names[0], Control("choose_club/row 1/ad").Text);
		// CA16 lists 16 American national teams and goes straight to cup start, without the club
		// choice screen.
		Run("click btn_back", "click tab_national", "click CA16");
		teams = Menu_YeniOrg.current.mTeams;
		Assert.Equal(16, teams.Count);
		Assert.True(teams.TrueForAll(t => t.tur == TeamType.national && t.bolge == "america" && t.torba > 0));
		Assert.Equal(teams[15].ad, Control("cup_start/row 16/ad").Text);
		Run("click btn_back");
		Assert.NotNull(Control("orgs 2/CA16"));
	}

	[Fact]
	public void ChooseClub_AsksForAChoice_MarksOnlyTheClickedRow_KeepsItAcrossPages_AndStartsWithIt()
	{
		Login();
		Run("click btn_new_game", "click CL", "click btn_next");
		Assert.Equal("Select Your Club", Control("title_text").Text);
		// Only the last clicked row is marked in red, and the mark survives a page forward and
		// back.
		Run("click grid_clubs/row 1", "click grid_clubs/row 2");
		Assert.Equal(Color.black, Control("grid_clubs/row 1").Color);
		Run("click btn_next_page", "click btn_prev_page");
		Assert.Equal(Color.red, Control("grid_clubs/row 2").Color);
		Run("click btn_next");
		// Row 2 of the first page chose mTeams[1].
		Assert.Same(Menu_YeniOrg.current.mTeams[1], Menu_YeniOrg.current.mTeam);
		Assert.NotNull(Control("start_tournament"));
	}

	[Fact]
	public void ChooseClub_PagesByTenAndWrapsBothWays_AlsoWhenTheCountIsAMultipleOfTen()
	{
		Login();
		// Going back from the first page wraps to the last page: with 32 teams that is teams 30
		// and 31, two rows.
		Run("click btn_new_game", "click CL", "click btn_prev_page");
		List<DataTeam> teams = Menu_YeniOrg.current.mTeams;
		Assert.Equal(teams[30].ad, Control("grid_clubs/row 1/ad").Text);
		Assert.Null(Control("grid_clubs/row 3"));
		// Two pages forward wrap past the last page to page 0 and then reach page 1, which holds
		// teams 10 to 19.
		Run("click btn_next_page", "click btn_next_page");
		Assert.Equal(teams[10].ad, Control("grid_clubs/row 1/ad").Text);
		Assert.Equal(teams[19].ad, Control("grid_clubs/row 10/ad").Text);
		Assert.Null(Control("grid_clubs/row 11"));
		// With exactly 20 teams the last page is page 1, so going back from the first shows teams
		// 10 to 19 and not an empty page.
		Menu_YeniOrg.current.mTeams = teams.GetRange(0, 20);
		Menu.Show(Menu_TakimSec.current);
		Run("click btn_prev_page");
		Assert.Equal(teams[10].ad, Control("grid_clubs/row 1/ad").Text);
	}

	[Fact]
	public void LoadGame_ListsEachSavedGame_RestoresItOnAClick_AndNamesTheRound()
	{
		Login();
		NewClubGame();
		// The saved game is edited on disk to week 3 with a score of 1234, then read back through
		// Login(false), which keeps the files.
		GameData g = DataFile.LoadClass<GameData>("game_1");
		g.week = 3;
		g.score = 1234;
		DataFile.SaveClass("game_1", g);
		Login(false);
		Run("click btn_load_game");
		Assert.Equal("Champions Cup", Control("grid_saves/row 1/o_ad").Text);
		Assert.Equal(DataManager.CreateTeam(g.team_id).ad.ToUpper(), Control("grid_saves/row 1/t_ad").Text);
		Assert.Equal("Week 3", Control("grid_saves/row 1/durum").Text);
		Assert.Null(Control("grid_saves/row 2"));
		Run("click grid_saves/row 1");
		Assert.Equal("Loading...", Control("loading").Text);
		Run("wait 3.1");
		Assert.NotNull(Control("tournament"));
		Assert.Equal(1234, League.score);
		Assert.Equal(g.team_id, User.team.id);
		// A saved phase names the round instead of the week.
		g.phase = Phase.semiFinals;
		DataFile.SaveClass("game_1", g);
		Run("click btn_back", "click btn_load_game");
		Assert.Equal("Semi Finals", Control("grid_saves/row 1/durum").Text);
		Run("click btn_new");
		Assert.NotNull(Control("new_game"));
	}

	[Fact]
	public void Shop_ShowsTheStorePrice_AnswersUnpaid_DisablesBuyWhenOwned_AndNoLongerOpensFirstAfterNext()
	{
		Login(pastShop: false);
		// The price comes from the store, and the purchase is declined without changing the owned
		// flag.
		Assert.Equal(1.99m + " USD", Control("noads_price").Text);
		Run("click btn_buy_noads");
		Assert.Equal("Purchase Failed > PaymentDeclined", Control("dialog").Text);
		Assert.Equal(0, ShopData.current.product_noads);
		Run("click btn_ok", "click btn_next");
		Assert.NotNull(Control("main"));
		// After next has been clicked once, a login that keeps the saved files goes straight to
		// the main menu.
		Login(false, false);
		Assert.NotNull(Control("main"));
		// When the product is owned, the shop's buy button is disabled.
		ShopData.current.product_noads = 1;
		Run("click btn_shop");
		Assert.False(Control("btn_buy_noads").Enabled);
	}

	[Fact]
	public void NavBar_EnablesAndLabelsTheButtonsPerScreen_TitlesIt_AndCallsTheShownScreen()
	{
		Login(pastShop: false);
		// On the shop screen back is disabled and next enabled; the main menu has no navbar at
		// all.
		Assert.False(Control("btn_back").Enabled);
		Assert.True(Control("btn_next").Enabled);
		Assert.Equal("BACK NEXT", Control("btn_back/text").Text + " " + Control("btn_next/text").Text);
		Assert.Equal("SHOP", Control("title_text").Text);
		Run("click btn_next");
		Assert.Null(Control("navbar"));
		Run("click btn_new_game");
		Assert.False(Control("btn_next").Enabled);
		Run("click CL");
		Assert.Equal("flags/europe", Control("title_icon").Image.name);
		Run("click btn_back");
		Assert.NotNull(Control("new_game"));
		// A title of one space removes the navbar title control.
		NavBar.SetTitle(" ");
		Assert.Null(Control("navbar/title"));
	}
}
