//-- Desc : one int value stored under its own PlayerPrefs key
public class IntDB
{
	public string	key;		//!< PlayerPrefs key
	public int		value;		//!< the value

	public IntDB(string _key, int _value)
	{
		key = _key;
		value = _value;
	}
}
