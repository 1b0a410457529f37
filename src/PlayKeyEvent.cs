/// <summary>
/// A callback that receives a TransformKeyFrame.
/// </summary>
public delegate void PlayKeyEvent(TransformKeyFrame key);
