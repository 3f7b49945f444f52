/*
 * Plain property holders: Clouds keeps one integer; Sys keeps message, country, sunrise and
 * sunset.
 */
namespace RaldaVo
{
	public class Clouds
	{
		public int all { get; set; }
	}
}

namespace RaldaVo
{
	public class Sys
	{
		public double message { get; set; }
		public string country { get; set; }
		public int sunrise { get; set; }
		public int sunset { get; set; }
	}
}
