/// <summary>
/// Fires an animator trigger by name.
/// </summary>
public delegate void MotionTriggerDelegate(string triggerName);
