/*
 * Wraps one CResult, which starts as a new instance rather than null.
 */
namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
	public class CDetail
	{
		public CResult Result = new CResult();
	}
}
