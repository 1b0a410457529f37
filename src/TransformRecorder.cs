/*
 * Records and replays object state as numbered keyframes. TransformKeyFrame is a read-only
 * snapshot; each constructor fills a subset of position, rotations, animation, animation time,
 * distance and effect flag and leaves the rest at their defaults. TransformRecorder stores frames
 * by integer id, gets new frames from OnCreateKey and passes them back through OnPlayKey, so both
 * callbacks must be set before AddKey or PlayKey. Its replay flag changes only through StartReplay
 * and StopReplay, which raise their events only when the flag actually changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Kayıt edilen nesnenin bir anahtar karesi.
/// </summary>
public class TransformKeyFrame
{
    private Anim _anim;
    private float _animTime; // Animasyon ne kadar devam edecek.
    private float _distance;
    private bool _showEffect; // Effect gösterip göstermeme
    private Vector3 _position;
    private Vector3 _rotation;
    private Vector3 _rotation2;

    // nesnelerin yer değiştirdigi yerlerin tutulması için
    public TransformKeyFrame(Vector3 Pos, Vector3 Rot)
    {
        _position = Pos;
        _rotation = Rot;
    }

    public TransformKeyFrame(Vector3 Pos, Vector3 Rot, Vector3 Rot2, bool showEffect)
    {
        _position = Pos;
        _rotation = Rot;
        _rotation2 = Rot2;
        _showEffect = showEffect;
    }

    public TransformKeyFrame(Vector3 Pos, Vector3 Rot, float distance)
    {
        _position = Pos;
        _rotation = Rot;
        _distance = distance;
    }

    // nesnelerin animation ve time bilgilerinin tutulması için.
    public TransformKeyFrame(Vector3 Position, Vector3 Rotation, Anim Anim, float AnimTime)
    {
        _position = Position;
        _rotation = Rotation;
        _anim = Anim;
        _animTime = AnimTime;
    }

    // nesnelerin yer değiştirdigi yerlerin tutulması için
    public TransformKeyFrame(Vector3 Position, Vector3 Rotation, Vector3 Rotation2, Anim Anim, float AnimTime)
    {
        _position = Position;
        _rotation = Rotation;
        _rotation2 = Rotation2;
        _anim = Anim;
        _animTime = AnimTime;
    }

    public Anim anim { get { return _anim; } }
    public float animTime { get { return _animTime; } }
    public float distance { get { return _distance; } }    
    public Vector3 position { get { return _position; } }
    public Vector3 rotation { get { return _rotation; } }
    public Vector3 rotation2 { get { return _rotation2; } }
    public bool showEffect { get { return _showEffect; } }

}

/// <summary>
/// Top ve Oyuncu gibi nesnelerlerin Class
/// </summary>
public class TransformRecorder
{
    private bool _isReplay;
    /// <summary>
    /// Ids of the first and last added keys, or -1 while there are none.
    /// </summary>
    private int _firstKey;
    private int _lastKey;
    private Dictionary<int, TransformKeyFrame> _keys;

    public PlayKeyEvent OnPlayKey;
    public CreateKeyEvent OnCreateKey;
    public RecorderEvent OnStartReplay;
    public RecorderEvent OnStopReplay;
    public Anim oldAnim;
    public float oldAnimTime;
    public float oldAnimSpeed;
    public float oldDistance;
    public bool oldKinematic;
    public Vector3 oldVelocity;
    public Vector3 oldPosition;
    public Vector3 oldRotation;

    public TransformRecorder()
    {
        _keys = new Dictionary<int, TransformKeyFrame>();
        // Called after the dictionary is created, because ClearKeys empties it and sets both ids
        // to -1.
        ClearKeys();
    }

    /// <summary>
    /// Tekrar oynatılıyor mu.
    /// </summary>
    public bool isReplay { get { return _isReplay; } }
    public int KeyCount { get { return _keys.Count; } }
    /// <summary>
    /// Valid only while at least one key exists. With none, the lookup of id -1 throws
    /// KeyNotFoundException.
    /// </summary>
    public TransformKeyFrame FirstKey { get { return _keys[_firstKey]; } }
    public TransformKeyFrame LastKey { get { return _keys[_lastKey]; } }

    public TransformKeyFrame GetKey(int id)
    {
        return _keys[id];
    }

    /// <summary>
    /// Kayıtlı anahtar kareleri temizler.
    /// </summary>
    public void ClearKeys()
    {
        _firstKey = -1;
        _lastKey = -1;
        _keys.Clear();
    }

    public void AddKey(int id)
    {
        // The first id is set only while the dictionary is empty, and the last id is always the
        // newest. So only keys added in rising id order make this range cover them all, which
        // PlayKey's range test depends on. Adding an existing id makes Dictionary.Add throw.
        _lastKey = id;
        if (_keys.Count < 1)
        {
            _firstKey = id;
        }

        _keys.Add(id, OnCreateKey());
    }

    public void PlayKey(int id)
    {
        // Ids outside the first-to-last range are ignored. An id inside that range that was never
        // added still throws on lookup.
        if (_keys.Count < 1 || id < _firstKey || id > _lastKey)
            return;

        OnPlayKey(_keys[id]);
    }

    public void StartReplay()
    {
        // Repeated calls are ignored, so OnStartReplay fires once per replay; StopReplay guards
        // OnStopReplay the same way.
        if (_isReplay) return;

        _isReplay = true;

        if (OnStartReplay != null)
        {
            OnStartReplay();
        }
    }

    public void StopReplay()
    {
        if (!_isReplay) return;

        _isReplay = false;

        if (OnStopReplay != null)
        {
            OnStopReplay();
        }
    }
}
