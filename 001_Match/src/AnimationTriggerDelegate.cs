/// <summary>
/// Callback receiving only a trigger name string, with no value.
/// </summary>
public delegate void AnimationTriggerDelegate(string trigger);
