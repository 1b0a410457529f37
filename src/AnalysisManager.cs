/*
 * Samples one player's pitch position and ball situation at a fixed interval and turns the samples
 * into totals and point lists for analysis. Loop must run every frame. Each time the accumulated
 * time reaches the interval, Loop stores one AnalysisPoint in the list for the current match
 * period, 1 or 2. The getters only read those lists, and Reset empties both along with the timer.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Analiz ekranında getiriln (topa dokunma ve koşu alanları değişkenini tutar). 
/// </summary>
public class AnalysisPoint
{
    public Vector2 coord;
    public PointState state;
}

/// <summary>
/// Oyuncunun nerelere koştuğu vs bilgilerini kayıt edilen manager sınıfı.
/// </summary>
public class AnalysisManager
{
    private BasePlayer _player;
    private List<AnalysisPoint> _points1, _points2;
    /// <summary>
    /// Seconds summed since the last sample. It is set back to 0 on each sample, so any time past
    /// the interval is dropped.
    /// </summary>
    private float _frameTime;
    /// <summary>
    /// Sampling interval in seconds, compared against the summed Time.deltaTime. GetDribbleTime
    /// also adds it once per dribble sample.
    /// </summary>
    private float _frameRate;

    public AnalysisManager(BasePlayer Player, float FrameRate)
    {
        _player = Player;
        _frameRate = FrameRate;
        _points1 = new List<AnalysisPoint>();
        _points2 = new List<AnalysisPoint>();
    }

    public BasePlayer player
    {
        get { return _player; }
    }

    public float frameRate
    {
        get { return _frameRate; }
    }

    public void Reset()
    {
        _frameTime = 0;
        _points1.Clear();
        _points2.Clear();
    }

    public double GetRunDistance()
    {
        float dist1 = 0f, dist2 = 0f;

        // Sums straight segments between consecutive samples of each period separately, so no
        // segment joins the end of period 1 to the start of period 2. A list with fewer than two
        // samples adds 0.
        for (int j = 0; j < _points1.Count - 1; j++)
        {
            dist1 += Vector2.Distance(_points1[j].coord, _points1[j + 1].coord);
        }

        for (int j = 0; j < _points2.Count - 1; j++)
        {
            dist2 += Vector2.Distance(_points2[j].coord, _points2[j + 1].coord);
        }

        return System.Math.Round(dist1 + dist2);
    }

    public double GetDribbleTime()
    {
        float time1 = 0f, time2 = 0f;

        // Each dribble sample counts as one interval. With an interval of 0.5 and 12 dribble
        // samples the result is 6.
        foreach(AnalysisPoint pr in _points1)
        {
            if (pr.state == PointState.dribble)
                time1 += _frameRate;
        }

        foreach (AnalysisPoint pr in _points2)
        {
            if (pr.state == PointState.dribble)
                time2 += _frameRate;
        }

        return System.Math.Round(time1 + time2);
    }

    public List<Vector2> GetPoints(PointState state, int period)
    {
        // Any period value other than 2 reads the period 1 list.
        List<AnalysisPoint> points = _points1;

        if (period == 2)
            points = _points2;

        List<Vector2> list = new List<Vector2>();

        foreach(AnalysisPoint this_point in points)
        {
            if (this_point.state == state)
                list.Add(this_point.coord);
        }

        return list;
    }

    /// <summary>
    /// Framerate ile verilen değer göre yapılan update fonksiyonu
    /// </summary>
    public void Loop()
    {
        _frameTime += Time.deltaTime;

        if (_frameTime >= _frameRate)
        {
            AnalysisPoint info = new AnalysisPoint();

            // Rotating 180 degrees about the origin puts both attacking directions into one
            // orientation, so points from either half can be compared.
            if (_player.team.direction == GD.right)
                info.coord = Geom.RotatePoint(_player.position2d, Vector2.zero, 180);
            else
                info.coord = _player.position2d;

            if(_player == _player.ball.owner && _player.isBallDribbling)
                info.state = PointState.dribble;
            else if (_player.team.isBallOwnerOur)
                info.state = PointState.offence;
            else
                info.state = PointState.defence;

            // When the period is neither 1 nor 2 the sample is discarded, but the timer still
            // resets.
            if (_player.team.system.period == 1)
            {
                _points1.Add(info);
            }
            else if (_player.team.system.period == 2)
            {
                _points2.Add(info);
            }

            _frameTime = 0;
        }
    }
}
