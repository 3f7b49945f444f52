//-- Desc : reads an object from JSON text (properties and lists included)
public static class JsonLoader
{
	public static T Load<T>(string json)
	{
		if (string.IsNullOrEmpty(json))
			return default(T);

		return LitJson.JsonMapper.ToObject<T>(json);
	}
}
