/*
 * Holds four public string fields, each starting null, for a request's result and its fault and
 * error text.
 */
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;

namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
	public class CResult
	{
        #region member variables

		// Result of request information
		public string ResultInfo            = null;

		public string FaultRequest = null;

		public string ErrorDetails         = null;
		public string ErrorDescription     = null;
        
		#endregion

	}
}
