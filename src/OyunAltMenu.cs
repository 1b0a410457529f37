/*
 * Registers itself as the shared instance, anchors its control to the bottom, left and right
 * edges, and closes EventMenu.current on start.
 */
using UnityEngine;

public class OyunAltMenu : BaseGUIMenu
{
	public static OyunAltMenu current;

	protected override void OnAwake()
	{
		current = this;
		control.Anchor = (Bitverse.Unity.Gui.AnchorStyles.Bottom | Bitverse.Unity.Gui.AnchorStyles.Left | Bitverse.Unity.Gui.AnchorStyles.Right);
	}

	protected override void OnStart()
	{
		EventMenu.current.Close();
	}
}
