/*
 * Registers itself as the shared instance and anchors its control top and bottom.
 */
using UnityEngine;

public class EventMenu : BaseGUIMenu
{
	public static EventMenu current;

	protected override void OnAwake()
	{
		current = this;
		control.Anchor = Bitverse.Unity.Gui.AnchorStyles.Top | Bitverse.Unity.Gui.AnchorStyles.Bottom;
	}
}
