/*
 * Ends the session by sending AppReqLogout with the stored auth key. Results are
 * SoapException.ErrorCode values rather than the plain numbers the other requests return. Any
 * reply counts as success: it is logged and kept in m_Response but not checked for an
 * acknowledgement.
 */
using System;
using SDKBaseLibrary;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	/// <summary>
	/// 2.12ログアウト
	/// </summary>
	public class Logout
	{
		private const string COMMAND = "AppReqLogout";
		private const string MESSAGE = "<AppReqLogout><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo></AppReqLogout>";
		public string m_Response;

		public int Execute(SoapInnerBase objInnerBase)
		{
			string response = "";
			string msg = string.Format(MESSAGE, objInnerBase.m_AuthKey);
			int err = 0, mainErr = 0;

			SoapInnerBase.xmllog("Logout Request", msg);

			// The request is logged before this check, so a missing key still leaves a request log
			// entry even though nothing is sent.
			if (objInnerBase.m_AuthKey == null || objInnerBase.m_AuthKey == "")
			{
				return (int)SoapException.ErrorCode.SOAPERR_NOTLOGGEDIN;
			}
			try
			{
				response = objInnerBase.m_Req.Request(COMMAND, err, mainErr, msg);
				this.m_Response = response;
				SoapInnerBase.xmllog("Logout Response", response);
				return (int)SoapException.ErrorCode.SOAPERR_OK;
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
				return (int)SoapException.ErrorCode.SOAPERR_INNER;
			}
		}
	}
}
