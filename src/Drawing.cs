using UnityEngine;

public static class Drawing
{
	// the line as a run of one-pixel stamps (the stand-in's Graphics has no tint for the colour)
	public static void DrawLine(Vector2 a, Vector2 b, Color color)
	{
		Texture tex = Resources.Load<Texture>("line");
		float length = Vector2.Distance(a, b);
		
		for(float i = 0; i <= length; i++)
		{
			float k = length > 0 ? i / length : 0;
			Graphics.DrawTexture(new Rect(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, 1, 1), tex);
		}
	}
}
