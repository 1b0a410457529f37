using System;
using UnityEngine;

/// <summary>
/// Zaman çizelgesinde bir olayın ikonu: olay, yazısı ve fare olayları. İkon çizginin üstünde (rakip) ya da altında gösterilir.
/// </summary>
public class EventIconHandler : MonoBehaviour
{
	public BitControl control;

	public EventInfo info;

	public string content;

	public Action<EventIconHandler> OnMouseClick;

	public Action<EventIconHandler> OnMouseEnter;

	public Action<EventIconHandler> OnMouseExit;

	private void Awake()
	{
		control.MouseClick += (sender, e) => OnMouseClick(this);
		control.MouseEnter += (sender, pos) => OnMouseEnter(this);
		control.MouseExit += (sender, pos) => OnMouseExit(this);
	}

	public void ShowUpIcon(string name)
	{
		ShowIcon("up", name);
	}

	public void ShowBotIcon(string name)
	{
		ShowIcon("bot", name);
	}

	/// <summary>
	/// Tarafın (up / bot) adı verilen ikonunu gösterir; ikon "taraf dakika" adını alır (ör. "bot 23").
	/// </summary>
	private void ShowIcon(string side, string name)
	{
		BitControl c = control.FindControl(side);
		foreach (BitControl icon in c.Controls)
		{
			icon.Visible = icon.name == name;
		}
		c.Visible = true;
		gameObject.name = side + " " + info.minute;
	}
}
