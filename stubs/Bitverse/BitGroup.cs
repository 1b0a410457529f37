// Stands in for Bitverse.Unity.Gui's BitGroup: a control that holds others, with a background image.
using UnityEngine;

public class BitGroup : BitControl
{
	public Texture2D bgImage;

	public void AddControl(BitControl c) { c.Parent = this; }
}
