/*
 * Opens a session with a device. The host, credentials and timeout from the connection input go
 * into the shared SoapInnerBase and are checked. The protocol version is then fetched over HTTP,
 * or through a dummy lookup when bUseSimWin is set. After that the app request is initialised and
 * an AppReqGetOpenApiVersion message is posted. On an acknowledged reply it keeps the certificate
 * details when SSL is on, queries auth capability, and reduces the output's connect version list
 * to one negotiated entry. A fault reply is parsed into m_Fault and copied onto the shared
 * object's last-error properties. The other request classes post through the same object's m_Req
 * and m_MessageNamespace.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class Connect
	{
        /// <summary>
        /// Holds the fault parsed from the latest non-acknowledged version reply; GetOpenApiError
        /// reads it from here.
        /// </summary>
        private DRADEVIO.OpenApiSDKv3.Inner.Data.CFault m_Fault;

		/// <summary>
		/// Returns a SoapException.ErrorCode value cast to int; each early failure also records the
		/// failing step in m_LastErrorApi, apart from the parameter check.
		/// </summary>
		public int Execute(ref SoapInnerBase objSoapInnerBase, DRADEVIO.OpenApiSDKv3.Outer.Struct.cConnectionInf ConnectData, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cConnectOPData OutputData,bool bUseSimWin)
		{
			// These fields are written before validation, so a call rejected by the host check
			// below still leaves them overwritten on the shared object.
			objSoapInnerBase.m_HostAddress = ConnectData.IPAddress;
			objSoapInnerBase.m_OpenApiUserName = ConnectData.ComInf.UserName;
			objSoapInnerBase.m_OpenApiPassword = ConnectData.ComInf.Password;
			objSoapInnerBase.m_TimeOut = ConnectData.ComInf.TimeOut;
            // OutputData.ComInf starts from the input's ComInf; Ssl, ProductID and the version
            // list are overwritten further down on success.
            OutputData.ComInf = ConnectData.ComInf;

			/// 
			/// 入力パラメータチェック
			/// 
			if (objSoapInnerBase.m_HostAddress is null || objSoapInnerBase.m_HostAddress == "")
			{
				// A null or empty host is rejected before any network call.
				return (int)SoapException.ErrorCode.SOAPERR_PARA;
			}
			// A timeout of 0 counts as unset.
			if (0 == objSoapInnerBase.m_TimeOut)
			{
				// The default replaces only 0; any other value, including a negative one, is kept
				// as given.
				objSoapInnerBase.m_TimeOut = 180000;
			}

			/// 
			/// ProtocolVersion取得
			///    POST後レスポンス受信してXML解析結果を抽出
			/// 
			if (bUseSimWin)
			{
				// The simulator path does not pass the caller's version list, and on failure it
				// reports an empty ProductID.
				if (!objSoapInnerBase.GetOpenApiVersionByHttpDummy())
				{
                    OutputData.ComInf.ProductID = "";
					objSoapInnerBase.m_LastErrorApi = "GetOpenApiVersionByHttp";
					return (int)SoapException.ErrorCode.SOAPERR_CONNECTION;
				}
			}
			else
			{
				if (!objSoapInnerBase.GetOpenApiVersionByHttp(ConnectData.ComInf.ConnectVersionList))
				{
                    // On a real lookup failure, ProductID reports whatever m_ProductID the failed
                    // lookup left behind.
                    OutputData.ComInf.ProductID = objSoapInnerBase.m_ProductID;
					objSoapInnerBase.m_LastErrorApi = "GetOpenApiVersionByHttp";
					return (int)SoapException.ErrorCode.SOAPERR_CONNECTION;
				}
			}

			/// 
			/// Connect要求電文作成（アプリ用HTTPリクエスト初期化）
			/// 
			if (!objSoapInnerBase.InitAppReq())
			{
				// InitAppReq must succeed before m_Req is used below; its failure maps to
				// SOAPERR_INNER rather than a connection error.
				objSoapInnerBase.m_LastErrorApi = "InitAppReq";
				return (int)SoapException.ErrorCode.SOAPERR_INNER;
			}

			/// 
			/// AppReqGetOpenApiVersion電文作成
			/// 
			string appReqMessage = string.Format("<AppReqGetOpenApiVersion><OperatorInfo></OperatorInfo></AppReqGetOpenApiVersion>",
				/// MAIN認証要求
				objSoapInnerBase.m_OpenApiPassword,
				/// MAIN認証キー有効期限[sec]
				60);

			/// 
			/// POST処理
			/// 
			/// Try
			string appResMessage;
			int mainResult = 0;     ///MFP側で未使用（省略不可）
			int subResult = 0;      ///MFP側で未使用（省略不可）
			try
			{
                // Ssl is read from m_Req.UseSSL here, before UseSSL is reassigned from m_Ssl a few
                // statements below, so it reflects the request state left by the earlier steps.
                OutputData.ComInf.Ssl = objSoapInnerBase.m_Req.UseSSL;
                OutputData.ComInf.ProductID = objSoapInnerBase.m_ProductID;
                // Credentials, port and SSL flag are pushed onto m_Req so that this POST and later
                // ones use them.
                objSoapInnerBase.m_Req.OpenAPIUserName = ConnectData.ComInf.UserName;
                objSoapInnerBase.m_Req.OpenAPIPassword = ConnectData.ComInf.Password;
                objSoapInnerBase.m_Req.DevPortNo       = objSoapInnerBase.m_Port;
                objSoapInnerBase.m_Req.UseSSL          = objSoapInnerBase.m_Ssl;
				/// POST送信,レスポンス受信処理
				SoapInnerBase.xmllog("AppReqGetOpenApiVersion Request", appReqMessage);
				// Any exception thrown by the POST, such as a connection failure, is caught below
				// and mapped to SOAPERR_OPENAPIINF.
				appResMessage = objSoapInnerBase.m_Req.Request("AppReqGetOpenApiVersion", mainResult, subResult, appReqMessage);
				SoapInnerBase.xmllog("AppReqGetOpenApiVersion Response", appResMessage);
				/// エラー確認
				if (CMessageUtility.IsAck(appResMessage, objSoapInnerBase.m_MessageNamespace))
				{
					/// 応答エラーなし
					if (objSoapInnerBase.m_Ssl)
					{
						// With SSL on, the server certificate's issuer, subject and validity dates
						// are stored on the shared object as strings.
						objSoapInnerBase.m_Issuer = objSoapInnerBase.m_Req.Certificate.Issuer;
						objSoapInnerBase.m_Subject = objSoapInnerBase.m_Req.Certificate.Subject;
						objSoapInnerBase.m_notBefore = objSoapInnerBase.m_Req.Certificate.GetEffectiveDateString();
						objSoapInnerBase.m_notAfter = objSoapInnerBase.m_Req.Certificate.GetExpirationDateString();
					}
				}
				else
				{
                    //エラー時FaultInfo解析
                    m_Fault = CMessageUtility.GetFault(appResMessage, objSoapInnerBase.m_MessageNamespace);   //<-- 取得したEsponceよりm_Faultを得る
                    System.Diagnostics.Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    // Copies the fault's request and details onto the shared object's LastOapError
                    // properties.
                    GetOpenApiError(objSoapInnerBase);

					// エラー処理、エラーコード返却
					return (int)SoapException.ErrorCode.SOAPERR_OPENAPIINF;
				}

                // Runs only after an acknowledged reply; its own failures are swallowed inside
                // GetAuthCapability, so they never change this method's return code.
                GetAuthCapability(objSoapInnerBase, ref OutputData);

                // Whatever list the caller supplied, the output carries exactly one entry: the
                // negotiated m_OapVersion major and minor and m_ProductID.
                OutputData.ComInf.ConnectVersionList.ArraySize = 1;
                OutputData.ComInf.ConnectVersionList.ConnectVersion = new DRADEVIO.OpenApiSDKv3.Outer.Struct.cConnectVersion[1];
                OutputData.ComInf.ConnectVersionList.ConnectVersion[0] = new DRADEVIO.OpenApiSDKv3.Outer.Struct.cConnectVersion();
                OutputData.ComInf.ConnectVersionList.ConnectVersion[0].ProtocolVersion.Major = objSoapInnerBase.m_OapVersion.Major;
                OutputData.ComInf.ConnectVersionList.ConnectVersion[0].ProtocolVersion.Minor = objSoapInnerBase.m_OapVersion.Minor;
                OutputData.ComInf.ConnectVersionList.ConnectVersion[0].ProductID = objSoapInnerBase.m_ProductID;

            }
			///Catch ハンドリング対象構文エラーをキャッチ
			catch (Exception e)
			{
				// Any exception in the POST or parsing is logged with message and stack trace and
				// reported with the same code as a fault reply.
				CLogWriter.WriteLog(e.Message);
				CLogWriter.WriteLog(e.StackTrace);
				System.Diagnostics.Debug.WriteLine(e);
				return (int)SoapException.ErrorCode.SOAPERR_OPENAPIINF;
			}
			/// 正常終了
			return (int)SoapException.ErrorCode.SOAPERR_OK;
		}

        /// <summary>
        /// Calls Get_AuthCapability on the shared object and copies its capability into both
        /// GetAuthCapaInf and AuthCapaParaInf only when it returns -1, the success code used by
        /// these request classes. Any other result is only logged, and an exception only goes to
        /// debug output, so the output keeps its earlier capability fields.
        /// </summary>
        private void GetAuthCapability(SoapInnerBase objSoapInnerBase, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cConnectOPData OutputData)
        {
            DRADEVIO.OpenApiSDKv3.Outer.Struct.cGetAuthCapabilityOPData AuthOpData = new DRADEVIO.OpenApiSDKv3.Outer.Struct.cGetAuthCapabilityOPData();
            Get_AuthCapability GetAuthCapa = new Get_AuthCapability();
            int GetAuthCapaResult = 0;
            try
            {
                GetAuthCapaResult = GetAuthCapa.Execute(objSoapInnerBase, ref AuthOpData);

                if (-1 == GetAuthCapaResult)
                {
                    OutputData.GetAuthCapaInf = AuthOpData.AuthCapability;
                    OutputData.AuthCapaParaInf = AuthOpData.AuthCapability;
                }
                else
                    SoapInnerBase.log("GetAuthCapability", false);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.WriteLine(exc);
            }
        }

        /// <summary>
        /// Returns false when no fault was parsed.
        /// </summary>
        protected bool GetOpenApiError(SoapInnerBase objSoapInnerBase)
        {
            // Depends on m_Fault having been set by the preceding fault branch of Execute; returns
            // true after copying and false, with a failure log, when there is no fault.
            if (m_Fault != null)
            {
                objSoapInnerBase.LastOapError_FaultRequest = m_Fault.detail.Result.FaultRequest;
                objSoapInnerBase.LastOapError_ErrorDetails = m_Fault.detail.Result.ErrorDetails;
                System.Diagnostics.Debug.WriteLine("LastOapError_FaultRequest = " + objSoapInnerBase.LastOapError_FaultRequest);
                System.Diagnostics.Debug.WriteLine("LastOapError_ErrorDetails = " + objSoapInnerBase.LastOapError_ErrorDetails);
            }
            else
            {
                SoapInnerBase.log("GetLastOpenApiError", false);
                return false;
            }
            return true;
        }
    }
}
