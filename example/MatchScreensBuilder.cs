// The match scene's screens: the stages (game, settings, tactics, replay), the match bars, settings, half/full time with match statistics and player analysis, summary, event timeline, and their prefabs.
using UnityEngine;
using Bitverse.Unity.Gui;
using static MenuSceneBuilder;

public static class MatchScreensBuilder
{
	// returns the tactics stage, where the formation editor goes
	public static BitControl Build(BitControl root)
	{
		// The four stage groups are stored in Stage's static fields. The builders below and
		// GameSceneBuilder use them as parents.
		Stage.game = Add<BitGroup>("stage_game", root);
		Stage.settings = Add<BitGroup>("stage_settings", root);
		Stage.tactics = Add<BitGroup>("stage_tactics", root);
		Stage.replay = Add<BitGroup>("stage_replay", root);
		// Only the game stage starts visible.
		Stage.settings.Visible = Stage.tactics.Visible = Stage.replay.Visible = false;

		BitControl ust = Add<BitGroup>("ust_menu", Stage.game);
		OyunUstMenu ustMenu = ust.gameObject.AddComponent<OyunUstMenu>();
		// Button always creates a BitButton, so these casts hold.
		ustMenu.btn_ayarlar = (BitButton)Button("btn_ayarlar", ust, "Settings");
		// Commands.Goal makes this button visible after a goal.
		ustMenu.btn_tekrar = (BitButton)Button("btn_tekrar", ust, "Replay");
		ustMenu.lbl_kazanim = Add<BitLabel>("lbl_kazanim", ust);
		// The lbl_kazanim label starts hidden, and its FadeControl can go up to full opacity.
		ustMenu.lbl_kazanim.Visible = false;
		ustMenu.labelFade = ustMenu.lbl_kazanim.gameObject.AddComponent<FadeControl>();
		ustMenu.labelFade.maxAlpha = 1;
		Add<BitGroup>("alt_menu", Stage.game).gameObject.AddComponent<OyunAltMenu>();
		Add<BitGroup>("event_menu", Stage.game).gameObject.AddComponent<EventMenu>();

		// The mac_sonu group starts hidden. Its tab pane "tabs" gets the buttons "tab 0" and "tab
		// 1", then the pages mac_ist and oyuncu_analiz.
		BitControl ms = Add<BitGroup>("mac_sonu", Stage.game);
		ms.Visible = false;
		MacSonu macSonu = ms.gameObject.AddComponent<MacSonu>();
		Add<BitLabel>("menu_title", ms);
		Add<BitLabel>("mac_durum", ms);
		Button("btn_ozet", ms, "Summary");
		Button("btn_macIst", ms, "Match Stats");
		Button("btn_oyuncuIst", ms, "Player Markers");
		Button("btn_taktik", ms, "Tactics");
		macSonu.bar = Add<BitGroup>("bar", ms);
		// The name "btn next" has a space, and the button's caption is a "text" label child
		// instead of its own Text.
		macSonu.btn_next = Button("btn next", macSonu.bar, "");
		Add<BitLabel>("text", macSonu.btn_next);
		macSonu.btn_sum = Button("btn_sum", macSonu.bar, "Summary");
		macSonu.tabControl = Add<BitTabbedPane2>("tabs", ms);
		Button("tab 0", macSonu.tabControl, "MATCH STATS");
		Button("tab 1", macSonu.tabControl, "PLAYER ANALYSIS");

		BitControl ist = Add<BitGroup>("mac_ist", macSonu.tabControl);
		MacIst macIst = ist.gameObject.AddComponent<MacIst>();
		Labels(ist, "takim1_logo", "takim1_ad", "takim2_logo", "takim2_ad", "mac_dakika", "mac_skor");
		// Each name after the parent becomes one label in the grid's row prefab.
		macIst.grid_mac_ist = Grid("grid_mac_ist", ist, "key", "value", "value2");
		macIst.grid_t1_goals = Grid("grid_t1_goals", ist, "key", "value");
		macIst.grid_t2_goals = Grid("grid_t2_goals", ist, "key", "value");

		BitControl an = Add<BitGroup>("oyuncu_analiz", macSonu.tabControl);
		OyuncuAnaliz analiz = an.gameObject.AddComponent<OyuncuAnaliz>();
		Labels(an, "takim_logo", "takim_ad", "sel_skor", "sel_star", "sel_ad");
		analiz.grid_players = Grid("grid_players", an, "in", "out", "mevki", "mevki_renk", "adi", "gol1", "gol2", "gol3", "s_kart", "k_kart", "sakatlik", "sut", "pas", "asist", "top_calma", "top_kaybi", "faul");
		analiz.grid_players.rowColor = Color.black;
		// C# evaluates these calls from left to right, so btn_puan, btn_pozisyon and btn_kosu are
		// created in that order, and all three get the same btn_active texture.
		Button("btn_puan", an, "Scores").activeImage = Button("btn_pozisyon", an, "Positions").activeImage = Button("btn_kosu", an, "Runs").activeImage = Resources.Load<Texture>("textures/btn_active");
		// Every toggle starts switched on.
		Toggle("tgl_goller", an, "Goals");
		Toggle("tgl_sutlar", an, "Shots");
		Toggle("tgl_topla", an, "Dribbles");
		Toggle("tgl_ofansif", an, "Offence");
		Toggle("tgl_defansif", an, "Defence");
		BitTabbedPane2 pane = Add<BitTabbedPane2>("TabbedPane1", an);
		Button("tab 0", pane, "Shots / Passes");
		Button("tab 1", pane, "Running");
		analiz.grid1_info = Grid("grid1_info", pane, "key", "value");
		analiz.grid2_info = Grid("grid2_info", pane, "key", "value");
		analiz.markerArea = Add<BitGroup>("markerArea", an);
		// The marker area takes its size from the tactics editor area.
		analiz.markerArea.Size = TacticsEditor.areaSize;
		Add<BitControl>("canvas", analiz.markerArea);
		analiz.player = PositionMarker("player", analiz.markerArea);
		// The player marker lives inside the area, while position_marker is an inactive prefab
		// with no parent.
		GameObject marker = PositionMarker("position_marker", null).gameObject;
		marker.SetActive(false);
		analiz.playerPositionMarkerPreff = marker;
		// The score marker prefab is 60×30 and inactive, with "adi" and "puan" labels.
		BitControl score = Add<BitControl>("score_marker", null);
		score.gameObject.SetActive(false);
		score.Size = new Size(60, 30);
		score.gameObject.AddComponent<PlayerScoreMarker>().control = score;
		Labels(score, "adi", "puan");
		analiz.playerScoreMarkerPreff = score.gameObject;
		analiz.posIcon = Resources.Load<Texture>("textures/posIcon");
		analiz.dribbleBrush = Resources.Load<Texture>("textures/dribbleBrush");
		analiz.defenceBrush = Resources.Load<Texture>("textures/defenceBrush");
		analiz.offenceBrush = Resources.Load<Texture>("textures/offenceBrush");

		OyunAyarlarMenu ayarlar = Stage.settings.gameObject.AddComponent<OyunAyarlarMenu>();
		ayarlar.fade = Add<BitControl>("settings_fade", Stage.settings).gameObject.AddComponent<FadeControl>();
		ayarlar.window = Add<BitWindow>("settings_window", Stage.settings);
		ayarlar.panel = Add<BitGroup>("settings_panel", ayarlar.window);
		ayarlar.btn_taktik = (BitButton)Button("btn_taktik", ayarlar.panel, "Tactics");
		ayarlar.btn_pozisyonlar = (BitButton)Button("btn_pozisyonlar", ayarlar.panel, "Positions");
		ayarlar.btn_devam = (BitButton)Button("btn_devam", ayarlar.panel, "Continue");
		ayarlar.btn_exit = (BitButton)Button("btn_exit", ayarlar.panel, "Exit");
		// Each setting row is a label, then "<", a value control and ">": set1 for Control and
		// set2 for Camera.
		Add<BitLabel>("set1", ayarlar.panel).Text = "Control";
		ayarlar.btn_b1 = (BitButton)Button("btn_b1", ayarlar.panel, "<");
		ayarlar.set1_value = Add<BitControl>("set1_value", ayarlar.panel);
		ayarlar.btn_n1 = (BitButton)Button("btn_n1", ayarlar.panel, ">");
		Add<BitLabel>("set2", ayarlar.panel).Text = "Camera";
		ayarlar.btn_b2 = (BitButton)Button("btn_b2", ayarlar.panel, "<");
		ayarlar.set2_value = Add<BitControl>("set2_value", ayarlar.panel);
		ayarlar.btn_n2 = (BitButton)Button("btn_n2", ayarlar.panel, ">");
		ayarlar.img_bende = Resources.Load<Texture>("textures/img_bende");
		ayarlar.img_oyuncularda = Resources.Load<Texture>("textures/img_oyuncularda");
		ayarlar.img_kamera_yan = Resources.Load<Texture>("textures/img_kamera_yan");
		ayarlar.img_kamera_genis = Resources.Load<Texture>("textures/img_kamera_genis");
		ayarlar.img_kamera_tepe = Resources.Load<Texture>("textures/img_kamera_tepe");

		Stage.tactics.gameObject.AddComponent<Taktik>().btn_geri = (BitButton)Button("btn_taktik_geri", Stage.tactics, "Back");

		BitControl ozet = Add<BitGroup>("replay_menu", Stage.replay);
		ozet.gameObject.AddComponent<ReplayMenu>();
		Add<BitLabel>("ozet_text", ozet);
		Button("btn_ozet_geri", ozet, "Back");
		BitControl pos = Add<BitGroup>("positions_menu", Stage.replay);
		pos.gameObject.AddComponent<PositionsMenu>();
		Button("btn_pozisyon_geri", pos, "Back");
		BitControl ind = Add<BitGroup>("pos_indicator", pos);
		// Commands.Goal passes goal events to this controller.
		PositionIndicatorController indicator = ind.gameObject.AddComponent<PositionIndicatorController>();
		BitGroup panel = Add<BitGroup>("panel", ind);
		// A timeline strip 4 units high, next to a hidden "selected" marker.
		Add<BitControl>("timeLine", panel).Size = new Size(0, 4);
		Add<BitControl>("selected", panel).Visible = false;
		Labels(ind, "pos_name", "hintText");
		// The event icon prefab is an inactive 8×16 button. Its hidden "up" and "bot" children
		// each hold six image controls named after their textures.
		BitControl icon = Add<BitButton>("event_icon", null);
		icon.gameObject.SetActive(false);
		icon.Size = new Size(8, 16);
		icon.gameObject.AddComponent<EventIconHandler>().control = icon;
		foreach (string side in new string[] { "up", "bot" })
		{
			BitControl c = Add<BitControl>(side, icon);
			c.Visible = false;
			foreach (string name in new string[] { "ball", "offside", "PIcon", "GIcon", "DIcon", "KIcon" })
				Add<BitControl>(name, c).Image = Resources.Load<Texture>("textures/" + name);
		}
		indicator.eventIconPref = icon.gameObject;

		// An inactive targetPointer prefab is stored under "prefabs/targetPointer".
		GameObject pointer = new GameObject("targetPointer");
		pointer.SetActive(false);
		pointer.AddComponent<TargetPointer>();
		Resources.assets["prefabs/targetPointer"] = pointer;
		// The tactics stage goes back to GameSceneBuilder for the formation editor.
		return Stage.tactics;
	}

	static void Labels(BitControl parent, params string[] names)
	{
		foreach (string n in names)
			Add<BitLabel>(n, parent);
	}

	/// <summary>
	/// Sets a toggle's caption and switches it on.
	/// </summary>
	static void Toggle(string name, BitControl parent, string text)
	{
		BitToggle t = Add<BitToggle>(name, parent);
		t.Text = text;
		t.Value = true;
	}

	/// <summary>
	/// Builds a 10×10 marker with "player_name" and "minutes" labels and links the marker back to
	/// its control.
	/// </summary>
	static PlayerPositionMarker PositionMarker(string name, BitControl parent)
	{
		BitControl c = Add<BitControl>(name, parent);
		c.Size = new Size(10, 10);
		PlayerPositionMarker m = c.gameObject.AddComponent<PlayerPositionMarker>();
		m.control = c;
		m.playerName = Add<BitLabel>("player_name", c);
		m.minutes = Add<BitLabel>("minutes", c);
		return m;
	}
}
