/// <summary>
/// Same shape as the integer version, but carries a float.
/// </summary>
public delegate void AnimationParameterDelegateFloat(string param, float value);
