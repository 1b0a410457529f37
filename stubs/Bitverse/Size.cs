// Stands in for Bitverse.Unity.Gui's Size: a control's width and height.
namespace Bitverse.Unity.Gui
{
	public struct Size
	{
		public float Width, Height;

		public Size(float w, float h) { Width = w; Height = h; }
	}
}
