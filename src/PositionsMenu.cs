using Bitverse.Unity.Gui;

/// <summary>
/// Pozisyonlar: maçın olay zaman çizelgesi (PositionIndicatorController); bir olaya tıklayınca tekrarı oynar.
/// </summary>
public class PositionsMenu : BaseGUIMenu
{
	public static PositionsMenu current;

	protected override void OnAwake()
	{
		current = this;
		Close();
		AddClick("btn_pozisyon_geri", Geri_Click);
	}

	protected override void OnShow()
	{
		PositionIndicatorController.current.control.Visible = true;
	}

	private void Geri_Click(object sender, MouseEventArgs e)
	{
		Game.system.recorder.StopReplay();
		Close();
		Stage.Back();
	}
}
