public enum WeatherType
{
    Sunny = 0,		//쾌청
    Clouding,		//흐림
    Drizzle,		//소나기
    Max
}
