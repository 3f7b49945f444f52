/// <summary>
/// Callback taking a string parameter name and an integer value.
/// </summary>
public delegate void AnimationParameterDelegate(string param, int value);
