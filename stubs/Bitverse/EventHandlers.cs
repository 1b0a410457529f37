// Stands in for Bitverse.Unity.Gui's mouse event delegates.
using UnityEngine;

namespace Bitverse.Unity.Gui
{
	public delegate void MouseClickEventHandler(object sender, MouseEventArgs e);

	public delegate void MouseMoveEventHandler(object sender, Vector2 position);
}
