/*
 * Plays the match's goal events one after another: StartReplay loads the list and plays the first,
 * and Update starts the next once the recorder stops replaying, until the list runs out. A null
 * list means idle.
 */
using System.Collections.Generic;
using Bitverse.Unity.Gui;

/// <summary>
/// Maç özeti: maçın gol olaylarını (dakikada bir) sırayla tekrar oynatır.
/// </summary>
public class ReplayMenu : BaseGUIMenu
{
	public static ReplayMenu current;

	public float frameRate = 0.03f;

	private List<EventInfo> _events;

	private int _index;

	protected override void OnAwake()
	{
		current = this;
		Close();
		AddClick("btn_ozet_geri", Geri_Click);
	}

	private void Update()
	{
		// Polled each frame, so the next event follows without a callback from the recorder.
		if (_events != null && !Game.system.recorder.isReplay)
		{
			PlayNext();
		}
	}

	public void StartReplay()
	{
		_events = PositionIndicatorController.current.GetGoalEvents();
		_index = 0;
		PlayNext();
	}

	public void StopReplay()
	{
		_events = null;
		Game.system.recorder.StopReplay();
	}

	private void PlayNext()
	{
		if (_index < _events.Count)
		{
			// _index rises before the text, so the count is 1-based: the first of 3 events shows
			// "(1/3)".
			EventInfo e = _events[_index++];
			GetControl("ozet_text").Text = "dk " + e.minute + " (" + _index + "/" + _events.Count + ")";
			PositionIndicatorController.current.Play(e, frameRate);
		}
		else
		{
			// A null list stops Update from polling and ends the sequence.
			_events = null;
			GetControl("ozet_text").Text = string.Empty;
		}
	}

	private void Geri_Click(object sender, MouseEventArgs e)
	{
		// Stopped before closing so Update starts no further event.
		StopReplay();
		Close();
		Stage.Back();
	}
}
