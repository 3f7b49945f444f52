/*
 * Adds one static comparison delegate field for Match.xChangeData to GProtocol.
 */
namespace Net
{
	public static partial class GProtocol
	{
		/// <summary>
		/// Has no initializer, so it starts as null.
		/// </summary>
		static System.Comparison<Match.xChangeData> kj;		// xChangeData.Compare
	}
}
