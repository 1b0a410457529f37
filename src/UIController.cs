using UnityEngine;

/// <summary>
/// Mobil ekran kontrollerini (oyuncu kontrolü kullanıcıdayken) gösterir veya gizler.
/// </summary>
public class UIController : MonoBehaviour
{
	public static UIController current;
	public BitControl mobileControls;

	void Awake()
	{
		current = this;
	}

	public void SetMobileUIVisibility(bool value)
	{
		mobileControls.Visible = value;
	}

	public void UpdateMobileUIVisibility()
	{
		SetMobileUIVisibility(Settings.control == ControlType.user);
	}
}
