// Stands in for Bitverse.Unity.Gui's ValueChangedEventArgs.
namespace Bitverse.Unity.Gui
{
	public class ValueChangedEventArgs : System.EventArgs
	{
	}
}
