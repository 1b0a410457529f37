/*
 * Records where every registered transform is on each frame, and plays a stretch of those frames
 * back. Add wraps each Transform in a TransformRecorder with closures that read, apply, save and
 * restore its position and facing. Record stores one key per recorder together with the time.
 * During a replay, GameSystem calls Loop instead of running the match, and StopReplay puts every
 * transform back where it was.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maçın kaydı: oyuncuların ve topun her karedeki yeri. Bir andan itibaren verilen süre kadarını,
/// her frameRate saniyede bir kare oynatarak tekrar gösterir; bitince her şey yerine döner.
/// </summary>
public class GameRecorder
{
	private List<TransformRecorder> _recorders = new List<TransformRecorder>();
	private List<float> _times = new List<float>();
	private bool _isReplay;
	private int _key;
	private float _endTime;
	private float _frameRate;
	private float _keyTime;

	public bool isReplay { get { return _isReplay; } }

	public void Add(Transform t)
	{
		TransformRecorder r = new TransformRecorder();
		r.OnCreateKey = () => new TransformKeyFrame(t.position, t.forward);
		r.OnPlayKey = key => { t.position = key.position; t.forward = key.rotation; };
		// The positions from before the replay are kept on the recorder so StopReplay can restore
		// them.
		r.OnStartReplay = () => { r.oldPosition = t.position; r.oldRotation = t.forward; };
		r.OnStopReplay = () => { t.position = r.oldPosition; t.forward = r.oldRotation; };
		_recorders.Add(r);
	}

	public void Record()
	{
		// The key index is the count from before this frame's time is added, so key i always
		// matches _times[i].
		foreach (TransformRecorder r in _recorders)
			r.AddKey(_times.Count);

		_times.Add(Time.time);
	}

	public void StartReplay(float fromTime, float duration, float frameRate, EventInfo e)
	{
		// Ends any replay still running first, so the saved live positions are restored before
		// they are saved again.
		StopReplay();
		// Finds the first recorded frame at or after fromTime. If there is none, the method
		// returns without starting a replay.
		_key = _times.FindIndex(t => t >= fromTime);

		if (_key < 0)
			return;

		_isReplay = true;
		_endTime = fromTime + duration;
		_frameRate = frameRate;
		_keyTime = 0;

		foreach (TransformRecorder r in _recorders)
		{
			r.StartReplay();
			r.PlayKey(_key);
		}
	}

	public void Loop()
	{
		_keyTime += Time.deltaTime;

		// Moves forward one recorded key for each whole frameRate interval that has passed, and
		// keeps the rest. For example, with frameRate 0.02 and a 0.05 s frame, the key moves by 2
		// and 0.01 s is carried over.
		while (_keyTime >= _frameRate)
		{
			_keyTime -= _frameRate;
			_key++;
		}

		// The replay ends after the last recorded key or once a key's time passes fromTime +
		// duration. StopReplay then restores the live positions.
		if (_key >= _times.Count || _times[_key] > _endTime)
		{
			StopReplay();
			return;
		}

		foreach (TransformRecorder r in _recorders)
			r.PlayKey(_key);
	}

	public void StopReplay()
	{
		if (!_isReplay)
			return;

		_isReplay = false;

		foreach (TransformRecorder r in _recorders)
			r.StopReplay();
	}
}
