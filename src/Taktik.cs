using Bitverse.Unity.Gui;
using UnityEngine;

/// <summary>
/// Maç içinde taktik katmanı: diziliş editörünü (Menu_Taktik) açar, geri ile açıldığı yere döner.
/// </summary>
public class Taktik : MonoBehaviour
{
	public static Taktik current;

	public BitButton btn_geri;

	private void Awake()
	{
		current = this;
		btn_geri.MouseClick += new MouseClickEventHandler(btn_geri_click);
	}

	public void btn_dizilis_click(object sender, MouseEventArgs e)
	{
		Menu_Taktik.current.Show();
	}

	private void btn_geri_click(object sender, MouseEventArgs e)
	{
		Menu_Taktik.current.Close();
		Stage.Back();
	}
}
