/*
 * Asks the device to delete one settings-screen application. The auth key, lock key and
 * InData.Index are formatted into an AppReqDeleteApplication message and sent through
 * objSoapIB.m_Req. The reply is logged, kept in m_Response and checked for an acknowledgement, and
 * a non-ack reply is parsed into m_Fault.
 */
using System;
using SDKBaseLibrary;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	/// <summary>
	/// 2.43	設定画面アプリ削除処理
	/// </summary>
	public class DevPanel_DeleteAppScreen
	{
		private const string COMMAND = "AppReqDeleteApplication";
		private const string MESSAGE = "<AppReqDeleteApplication><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><LockKey>{1}</LockKey><ApplicationNo>{2}</ApplicationNo></AppReqDeleteApplication>";
		public string m_Response;
		public CFault m_Fault;
		/// <summary>
		/// Returns -1 when the delete is acknowledged, -4 on a fault reply with the details in
		/// m_Fault, and -7 when sending the request or checking the reply throws.
		/// </summary>
		public int Execute(SoapInnerBase objSoapIB, cDevPanelDeleteAppScreenIPData InData)
		{
			string response;
			string strAuthKey = objSoapIB.m_AuthKey;
			string strLockKey = objSoapIB.m_LockKey;
			string msg = string.Format(MESSAGE, strAuthKey, strLockKey, InData.Index);
			int err = 0, mainErr = 0;

			SoapInnerBase.xmllog("AppReqDeleteApplication Request", msg);

			try
			{
				response = objSoapIB.m_Req.Request(COMMAND, err, mainErr, msg);
				this.m_Response = response;
				SoapInnerBase.xmllog("AppReqDeleteApplication Response", response);

				if (CMessageUtility.IsAck(response, objSoapIB.m_MessageNamespace))
				{
					SoapInnerBase.log("DevPanel_DeleteAppScreen", true);
				}
				else
				{
					m_Fault = CMessageUtility.GetFault(response, objSoapIB.m_MessageNamespace);
					SoapInnerBase.log("DevPanel_DeleteAppScreen", false);
					return -4;
				}
				return -1;
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
				return -7;
			}
		}
	}
}
