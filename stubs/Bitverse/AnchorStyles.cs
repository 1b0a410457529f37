// Stands in for Bitverse.Unity.Gui's AnchorStyles: the sides a control keeps its distance to.
namespace Bitverse.Unity.Gui
{
	[System.Flags]
	public enum AnchorStyles { Top = 1, Bottom = 2, Left = 4, Right = 8 }
}
