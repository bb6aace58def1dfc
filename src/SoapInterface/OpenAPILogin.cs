/*
 * Sends a user login request built from an sLogin parameter set and records the auth key and
 * number it returns. Optional operator elements are added only when their Enable flags are set.
 * The reply is handled as in the admin login: an acknowledged reply stores the key here and in the
 * shared SoapInnerBase, and faults or exceptions map to CompletionCode values.
 */
using System;
using System.Xml.Serialization;

using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Inner.Services;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	/// <summary>
	/// OpenAPILogin の概要;
	/// </summary>
	public class OpenAPILogin
	{
		protected readonly short	sAUTHKEY_LIFETIME = 60;

		public string m_Response;
		public string m_AuthKey;
		public long m_AuthNo;

		public int Execute(SoapInnerBase objInnerBase, sLogin sLoginData)
		{
			string sSoapResponse;
			string sSoapRequest = "";
			string sOptionStr = "";
			const int iJOB_NO_KEEP = 0;
			const int iAUTH_NO_KEEP = 0;
			// Optional elements go into OperatorInfo ahead of UserName and Password, in this fixed
			// order. For example, setting only TrackNameEnable and UserTypeEnable gives a
			// TrackName element followed by a UserType element.
			if( sLoginData.TrackNameEnable ){
				sOptionStr	+= String.Format(@"<TrackName>{0}</TrackName>", System.Security.SecurityElement.Escape(sLoginData.TrackName) );
			}
			if( sLoginData.TrackPasswordEnable ){
				sOptionStr	+= String.Format(@"<TrackPassword>{0}</TrackPassword>", System.Security.SecurityElement.Escape(sLoginData.TrackPassword) );
			}
			if( sLoginData.ServerIndexEnable ){
				// ServerIndex and UserType are written without escaping; UserType is formatted
				// through its ToString.
				sOptionStr	+= String.Format(@"<ServerIndex>{0}</ServerIndex>", sLoginData.ServerIndex );
			}
			if( sLoginData.DirectServerNameEnable ){
				sOptionStr	+= String.Format(@"<DirectServerName>{0}</DirectServerName>", System.Security.SecurityElement.Escape(sLoginData.DirectServerName) );
			}
			if( sLoginData.UserTypeEnable ){
				sOptionStr	+= String.Format(@"<UserType>{0}</UserType>", sLoginData.UserType );
			}
			//OPEN-API認証
			sSoapRequest = String.Format(@"<AppReqLogin><TimeOut>{0}</TimeOut><OperatorInfo>{1}<UserName>{2}</UserName><Password>{3}</Password></OperatorInfo><Language>{4}</Language></AppReqLogin>", 
				sLoginData.Timeout,
				sOptionStr,
				System.Security.SecurityElement.Escape(sLoginData.UserName),
				System.Security.SecurityElement.Escape(sLoginData.Password),
				sLoginData.Language);
			SoapInnerBase.xmllog("Login Request", sSoapRequest);
			try
			{
				// Cleared first so a failed attempt leaves no earlier key in the shared object.
				objInnerBase.m_AuthKey = "";
				sSoapResponse = objInnerBase.m_Req.Request( "AppReqLogin", iJOB_NO_KEEP, iAUTH_NO_KEEP, sSoapRequest );
				m_Response = sSoapResponse;
				SoapInnerBase.xmllog("Login Response", sSoapResponse);
				if( CMessageUtility.IsAck(sSoapResponse,objInnerBase.m_MessageNamespace) ){
					m_AuthKey = CMessageUtility.ExtractAuthKey(m_Response, objInnerBase.m_MessageNamespace);
					m_AuthNo = 0;
					// m_AuthNo stays 0 if AuthNo is missing or is not a number.
					Int64.TryParse(CMessageUtility.GetResponseNode(m_Response, objInnerBase.m_MessageNamespace, "/AuthNo"), out m_AuthNo);
					objInnerBase.m_AuthKey = m_AuthKey;
					objInnerBase.m_AuthNo = m_AuthNo;
				} else {
					//Acknowledgeが返らなかった場合
					SoapInnerBase.log("Login", false);
					objInnerBase.m_Fault = CMessageUtility.GetFault(sSoapResponse, objInnerBase.m_MessageNamespace);
					objInnerBase.GetOpenApiError();
					// Only the AuthIllegalPassword detail gets its own code; any other fault gives
					// SOAPERR_ERROR.
					if (objInnerBase.LastOapError_ErrorDetails == "AuthIllegalPassword")
						return((int)CompletionCode.SOAPERR_AUTHILLEGALPASSWORD);
					return((int)CompletionCode.SOAPERR_ERROR);
				}

				// An acknowledged reply with no key is still a failure, though the empty key has
				// already been copied into objInnerBase.
				if (m_AuthKey == null || m_AuthKey == "")
				{
					SoapInnerBase.log("Login", false);
					return (int)CompletionCode.SOAPERR_ERROR;
				}

				SoapInnerBase.log("Login", true);
				return((int)CompletionCode.SOAPERR_SUCCESS);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
				return((int) CompletionCode.SOAPERR_NOTRANSMIT);
			}
			finally
			{
			}
		}
	}
}
