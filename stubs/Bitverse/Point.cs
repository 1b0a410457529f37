// Stands in for Bitverse.Unity.Gui's Point: a control's location.
using UnityEngine;

namespace Bitverse.Unity.Gui
{
	public struct Point
	{
		public float X, Y;

		public Point(float x, float y) { X = x; Y = y; }

		public Point(Vector2 v) : this(v.x, v.y) { }

		public Vector2 Position { get { return new Vector2(X, Y); } }
	}
}
