/// <summary>
/// Same shape as the integer version, but carries a bool.
/// </summary>
public delegate void AnimationParameterDelegateBool(string param, bool value);
