using UnityEngine;

// on the scene's "loading" control; without one (match scene) only the timer runs
public class Loading : MonoBehaviour
{
	private static BitControl _control;
	
	void Awake()
	{
		_control = GetComponent<BitControl>();
	}
	
	public static void Show(string text, int seconds, NotifyEvent callBack, bool autoHide = true)
	{
		if(_control != null)
		{
			_control.Text = text;
			JQ.Show(_control);
		}
		
		JQ.Trigger(seconds, delegate
		{
			if(autoHide) { Hide(); }
			if(callBack != null) { callBack(); }
		}, _control);
	}
	
	public static void Hide()
	{
		if(_control != null) { JQ.Hide(_control); }
	}
}
