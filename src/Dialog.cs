using UnityEngine;
using Bitverse.Unity.Gui;

// on the scene's "dialog" control, closed by its "btn_ok"
public class Dialog : MonoBehaviour
{
	private static BitControl _control;
	
	void Awake()
	{
		_control = GetComponent<BitControl>();
		_control.FindControl("btn_ok").MouseClick += Ok_Click;
	}
	
	void Ok_Click(object sender, MouseEventArgs e)
	{
		JQ.Hide(_control);
	}
	
	public static void Show(string text)
	{
		_control.Text = text;
		JQ.Show(_control);
	}
}
