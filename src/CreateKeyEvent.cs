/// <summary>
/// A delegate with no arguments that builds and returns a TransformKeyFrame.
/// </summary>
public delegate TransformKeyFrame CreateKeyEvent();
