/*
 * Recolours or retextures every material with a given name on this object's renderers and its
 * children's, such as the player model's "skin" or "uniform" materials.
 */
using UnityEngine;

/// <summary>
/// Sahnedeki nesnelerin temeli: renderer'larının malzemelerini adlarıyla boyar.
/// </summary>
public class BaseObject : MonoBehaviour
{
	protected void SetMatColor(string name, Color color)
	{
		foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
			foreach (Material m in r.materials)
				if (m.name == name)
					m.color = color;
	}

	protected void SetMatTexture(string name, Texture texture)
	{
		foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
			foreach (Material m in r.materials)
				if (m.name == name)
					m.mainTexture = texture;
	}
}
