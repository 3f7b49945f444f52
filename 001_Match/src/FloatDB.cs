//-- Desc : one float value stored under its own PlayerPrefs key
public class FloatDB
{
	public string	key;		//!< PlayerPrefs key
	public float	value;		//!< the value

	public FloatDB(string _key, float _value)
	{
		key = _key;
		value = _value;
	}
}
