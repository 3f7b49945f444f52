//-- Desc : the data of TestDB: one int and one float value, each under its own PlayerPrefs key
public class TestDBData : DBBase
{
	public IntDB	testValue_I;
	public FloatDB	testValue_F;

	//-- takes the values of other (the keys stay)
	public void Set(TestDBData other)
	{
		if (other == null)
			return;

		if (other.testValue_I != null)
			testValue_I.value = other.testValue_I.value;
		if (other.testValue_F != null)
			testValue_F.value = other.testValue_F.value;
	}
}
