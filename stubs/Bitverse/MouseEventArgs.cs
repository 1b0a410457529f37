// Stands in for Bitverse.Unity.Gui's MouseEventArgs.
namespace Bitverse.Unity.Gui
{
	public class MouseEventArgs : System.EventArgs
	{
	}
}
