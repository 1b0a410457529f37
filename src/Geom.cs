/*
 * Static helpers for 2D geometry and random numbers. There is one shared System.Random for
 * Randomize and SelectRandomObject, plus point rotation, clamping, sorting by distance and a
 * side-of-line test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Geom
{
	private static System.Random _random = new System.Random();
	
	public static Vector2 RotatePoint(Vector2 point, Vector2 axis, float angle)
	{
		RotatePoint(ref point, axis, angle);
		return point;
	}
	
	/// <summary>
	/// The angle is in degrees and turns the point counterclockwise around axis, in axes where y
	/// points up. For example, (1,0) around (0,0) by 90 gives (0,1), up to rounding.
	/// </summary>
	public static void RotatePoint(ref Vector2 point, Vector2 axis, float angle)
	{
		double a = angle * Math.PI / 180;
		float x = point.x - axis.x;
		float y = point.y - axis.y;
		point.x = axis.x + (float)(x * Math.Cos(a) - y * Math.Sin(a));
		point.y = axis.y + (float)(x * Math.Sin(a) + y * Math.Cos(a));
	}
	
	public static float ApplyLimit(float value, float min, float max)
	{
		// If min is greater than max, min is returned.
		return Math.Max(min, Math.Min(max, value));
	}
	
	// min included, max excluded
	public static int Randomize(int min, int max)
	{
		return _random.Next(min, max);
	}
	
	public static object SelectRandomObject(List<object> list)
	{
		// An empty list makes the index 0, so the indexer throws.
		return list[_random.Next(list.Count)];
	}
	
	// nearest to point first
	public static Vector2[] SortPoints(Vector2[] points, Vector2 point)
	{
		// The array passed in is sorted in place, and that same array is returned.
		Array.Sort(points, (a, b) => Vector2.Distance(a, point).CompareTo(Vector2.Distance(b, point)));
		return points;
	}
	
	// the side of the line through origin along dir that the point lies on; within tolerance of the line: none
	public static GD PointDirection(Vector2 point, Vector2 origin, Vector2 dir, float tolerance)
	{
		// This is the cross product divided by the length of dir, which gives the signed distance
		// from the line. For example, origin (0,0), dir (1,0) and point (0,2) give 2, which is
		// left when tolerance is below 2. A zero dir gives NaN, which falls through to none.
		float side = (float)((dir.x * (point.y - origin.y) - dir.y * (point.x - origin.x)) / Math.Sqrt(dir.x * dir.x + dir.y * dir.y));
		
		if(side > tolerance) { return GD.left; }
		if(side < -tolerance) { return GD.right; }
		return GD.none;
	}
	
	public static bool isLeftDirection(GD dir)
	{
		return dir == GD.left;
	}
	
	public static bool isRightDirection(GD dir)
	{
		return dir == GD.right;
	}
	
	public static float YDistance(Vector2 a, Vector2 b)
	{
		// Only the y gap counts; x is ignored.
		return Math.Abs(a.y - b.y);
	}
}
