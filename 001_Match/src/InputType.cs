/// <summary>
/// Source of an input event.
/// </summary>
public enum InputType
{
	None = 0,
	Input_Touch,	//!< touch screen
	Input_Mouse,	//!< mouse
}
