// Stands in for Bitverse.Unity.Gui's BitControl: a tree of named controls that keeps its state and draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

/// <summary>
/// Controls are GameObjects nested by transform; Parent, Controls and a depth-first FindControl
/// read that tree, and AbsolutePosition adds each ancestor's Location. Raise methods act only while
/// the control is enabled, mouse-enabled, active and every ancestor visible, returning whether they
/// did; RaiseClick runs OnClick, then the parent's OnChildClick, then MouseClick.
/// </summary>
public class BitControl : MonoBehaviour
{
	public string Text = "";
	public Texture Image, normalImage, activeImage;
	public Color Color = Color.white, enterColor = Color.white;
	public bool Visible = true, Enabled = true, MouseEnabled = true, CenterVertical, playSound;
	public Point Location;
	public Size Size;
	public object Data;
	public string StyleName;
	public AnchorStyles Anchor;
	public float Scale = 1, Rotation;
	public Action<Matrix4x4> AfterDraw;
	public event MouseClickEventHandler MouseClick, MouseDown, MouseUp;
	public event MouseMoveEventHandler MouseEnter, MouseExit, MouseMove;

	public static T Create<T>(string name, BitControl parent) where T : BitControl
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	public void SetColor(Color c) { Color = c; }

	public Rect Position { get { return new Rect(Location.X, Location.Y, Size.Width, Size.Height); } }

	public Rect AbsolutePosition
	{
		get
		{
			Rect r = Position;
			for (BitControl p = Parent; p != null; p = p.Parent) { r.x += p.Location.X; r.y += p.Location.Y; }
			return r;
		}
	}

	public BitControl Parent
	{
		get { return transform.parent == null ? null : transform.parent.GetComponent<BitControl>(); }
		set { transform.parent = value == null ? null : value.transform; }
	}

	public List<BitControl> Controls
	{
		get
		{
			List<BitControl> list = new List<BitControl>();
			for (int i = 0; i < transform.childCount; i++)
			{
				BitControl c = transform.GetChild(i).GetComponent<BitControl>();
				if (c != null) list.Add(c);
			}
			return list;
		}
	}

	public BitControl FindControl(string name)
	{
		foreach (BitControl c in Controls)
		{
			BitControl found = c.name == name ? c : c.FindControl(name);
			if (found != null) return found;
		}
		return null;
	}

	bool TakesMouse()
	{
		if (!Enabled || !MouseEnabled || !gameObject.activeInHierarchy) return false;
		for (BitControl c = this; c != null; c = c.Parent) if (!c.Visible) return false;
		return true;
	}

	protected virtual void OnClick() { }

	protected virtual void OnChildClick(BitControl child) { }

	public bool RaiseClick()
	{
		if (!TakesMouse()) return false;
		OnClick();
		if (Parent != null) Parent.OnChildClick(this);
		if (MouseClick != null) MouseClick(this, new MouseEventArgs());
		return true;
	}

	public bool RaiseDown() { return Raise(MouseDown); }
	public bool RaiseUp() { return Raise(MouseUp); }
	public bool RaiseEnter() { return Raise(MouseEnter, default(Vector2)); }
	public bool RaiseExit() { return Raise(MouseExit, default(Vector2)); }
	public bool RaiseMove(Vector2 p) { return Raise(MouseMove, p); }

	bool Raise(MouseClickEventHandler h)
	{
		if (!TakesMouse()) return false;
		if (h != null) h(this, new MouseEventArgs());
		return true;
	}

	bool Raise(MouseMoveEventHandler h, Vector2 p)
	{
		if (!TakesMouse()) return false;
		if (h != null) h(this, p);
		return true;
	}
}
