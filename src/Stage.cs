/// <summary>
/// Maç sahnesinin katmanları: oyun, ayarlar, taktik ve tekrar (özet, pozisyonlar).
/// </summary>
public static class Stage
{
	public static BitControl game;
	public static BitControl settings;
	public static BitControl tactics;
	public static BitControl replay;

	/// <summary>
	/// Taktikten, özetten ve pozisyonlardan açıldığı yere döner: devre arası / maç sonu ekranı ya da ayarlar paneli.
	/// </summary>
	public static void Back()
	{
		tactics.Visible = false;
		replay.Visible = false;
		Cam.menu.enabled = false;
		Cam.game.enabled = true;
		if (Game.system.state == GameState.HalfTime || Game.system.state == GameState.ExtraTime || Game.system.state == GameState.FullTime)
		{
			game.Visible = true;
			if (!MacSonu.current.control.Visible)
			{
				MacSonu.current.Show();
			}
		}
		else
		{
			settings.Visible = true;
			OyunAyarlarMenu.current.window.MouseEnabled = true;
			OyunAyarlarMenu.current.fade.In(null);
		}
	}
}
