/*
 * Fades a BitControl's alpha between minAlpha and maxAlpha by one speed step per frame once In or
 * Out starts it; at the end it runs the optional callback, and a fade out also hides the control.
 */
using UnityEngine;

public class FadeControl : MonoBehaviour
{
	public float speed = 0.01f;

	public float minAlpha;

	public float maxAlpha = 0.5f;

	private BitControl _control;

	private NotifyEvent _callBack;

	private int _direction;

	private bool _anime;

	private void Awake()
	{
		_control = GetComponent<BitControl>();
	}

	private void Update()
	{
		if (_anime)
		{
			// The stop test uses this raw value, not the clamped one: with speed 0.01, a fade in
			// at 0.495 steps to 0.505, which ends it at maxAlpha 0.5.
			float alpha = _control.Color.a + speed * _direction;
			SetAlpha(alpha);
			if (_direction == 1)
			{
				_anime = alpha < maxAlpha;
			}
			else
			{
				_anime = alpha > minAlpha;
			}
			if (!_anime && _callBack != null)
			{
				_callBack();
			}
			if (!_anime && _direction == -1)
			{
				_control.Visible = false;
			}
		}
	}

	public void In(NotifyEvent callBack = null)
	{
		SetAlpha(minAlpha);
		_anime = true;
		_direction = 1;
		_callBack = callBack;
		_control.Visible = true;
	}

	public void Out(NotifyEvent callBack = null)
	{
		SetAlpha(maxAlpha);
		_anime = true;
		_direction = -1;
		_callBack = callBack;
		_control.Visible = true;
	}

	public void SetAlpha(float a)
	{
		Color color = _control.Color;
		color.a = Geom.ApplyLimit(a, minAlpha, maxAlpha);
		_control.SetColor(color);
	}
}
