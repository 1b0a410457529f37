// The formation editor (Menu_Taktik with its formation grid and the TacticsEditor area), in the menu scene and in a match's tactics stage.
using Bitverse.Unity.Gui;

public static class TacticsBuilder
{
	// with a squad list (hidden) for Menu_Taktik to reload after a formation pick, as on the tournament's squad tab
	public static void BuildGame(BitControl root)
	{
		BuildMenu(root);
		BitControl s = MenuSceneBuilder.Add<BitGroup>("squad", root);
		s.gameObject.AddComponent<Menu_Oyuncular>().grid = MenuSceneBuilder.Grid("grid_squad", s, "mevki_icon", "mevki", "num", "adi");
	}

	public static void BuildMenu(BitControl root)
	{
		BitControl c = MenuSceneBuilder.Add<BitGroup>("tactics", root);
		c.Size = new Size(720, 440);
		Menu_Taktik taktik = c.gameObject.AddComponent<Menu_Taktik>();
		taktik.infoText = "FORMATION";
		MenuSceneBuilder.Add<BitControl>("takim_logo", c).Size = new Size(40, 40);
		MenuSceneBuilder.Add<BitLabel>("takim_ad", c).Location = new Point(50, 10);
		taktik.grid = MenuSceneBuilder.Grid("grid_formations", c, "key", "value");
		taktik.grid.control.Location = new Point(0, 60);

		BitControl area = MenuSceneBuilder.Add<BitGroup>("tactics_area", c);
		area.Location = new Point(420, 10);
		TacticsEditor.Initialize(area);
	}
}
