using System;
using UnityEngine;
using N = System.Numerics;

public static class Trans
{
	public static Color MakeColor(int r, int g, int b, int a = 255)
	{
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}
	
	public static Color MakeColorOne(int value, int a)
	{
		return MakeColor(value, value, value, a);
	}
	
	// turns the transform about the y axis by angle degrees, in its own space (local) or the world's
	public static void yaw(Transform t, float angle, bool local)
	{
		N.Quaternion q = new N.Quaternion(t.rotation.x, t.rotation.y, t.rotation.z, t.rotation.w);
		N.Quaternion y = N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitY, angle * (float)Math.PI / 180);
		q = local ? q * y : y * q;
		t.rotation = new Quaternion(q.X, q.Y, q.Z, q.W);
	}
}
