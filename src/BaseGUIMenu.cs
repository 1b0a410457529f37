/*
 * Base for menu screens placed on a BitControl's object. Awake takes that control and calls
 * OnAwake, Start calls OnStart, and subclasses override the empty hooks. Show makes the control
 * visible and runs OnShow, then clears isFirstShow, so OnShow sees true only on the first showing
 * or after ResetFirstShow. Close always hides the control, but calls OnClose only once per Show.
 */
using UnityEngine;
using Bitverse.Unity.Gui;

public class BaseGUIMenu : MonoBehaviour
{
	public BitControl control;
	public string infoText;
	
	protected bool isFirstShow = true;
	private bool _shown;
	
	protected BitControl window
	{
		get
		{
			BitControl c = control;
			// Climbs the Parent links to the topmost control, such as the "menu" or "game" window.
			while(c.Parent != null) { c = c.Parent; }
			return c;
		}
	}
	
	protected void Awake()
	{
		control = GetComponent<BitControl>();
		OnAwake();
	}
	
	protected void Start()
	{
		OnStart();
	}
	
	protected virtual void OnAwake() {}
	protected virtual void OnStart() {}
	protected virtual void OnShow() {}
	protected virtual void OnClose() {}
	public virtual void OnBackClick() {}
	public virtual void OnNextClick() {}
	public virtual int OnGetMenuId() { return 0; }
	public virtual bool OnMenuClick(int id) { return true; }
	
	public void Show()
	{
		control.Visible = true;
		_shown = true;
		OnShow();
		isFirstShow = false;
	}
	
	// OnClose only after a Show: menus close themselves in OnAwake, before the others are awake
	public void Close()
	{
		control.Visible = false;
		if(_shown)
		{
			_shown = false;
			OnClose();
		}
	}
	
	public void ResetFirstShow()
	{
		isFirstShow = true;
	}
	
	public BitControl GetControl(string name)
	{
		return control.FindControl(name);
	}
	
	protected void AddClick(BitControl c, MouseClickEventHandler handler)
	{
		c.MouseClick += handler;
	}
	
	protected void AddClick(string name, MouseClickEventHandler handler)
	{
		AddClick(GetControl(name), handler);
	}
}
