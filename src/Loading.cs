/*
 * Shows the loading control with a text, then after the given seconds hides it (unless autoHide is
 * false) and calls the callback; Awake must run first, since both static methods use the stored
 * control.
 */
using UnityEngine;

// on the menu scene's "loading" control
public class Loading : MonoBehaviour
{
	private static BitControl _control;
	
	void Awake()
	{
		_control = GetComponent<BitControl>();
	}
	
	public static void Show(string text, int seconds, NotifyEvent callBack, bool autoHide = true)
	{
		_control.Text = text;
		JQ.Show(_control);
		
		JQ.Trigger(seconds, delegate
		{
			if(autoHide) { Hide(); }
			if(callBack != null) { callBack(); }
		}, _control);
	}
	
	public static void Hide()
	{
		JQ.Hide(_control);
	}
}
