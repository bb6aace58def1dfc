/*
 * Sends the device's custom application setting: the scan and fax button names and the default fax
 * application. The message is authorised with the auth key and lock key held by the shared
 * SoapInnerBase. Execute posts one message, keeps the raw reply in m_Response, stores any fault in
 * m_Fault, and returns -1 on success, -4 on a fault reply, and -7 if posting or checking throws.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class DevPanel_SetDeviceSetting
	{
		private const string COMMAND = "AppReqSetCustomApplicationSetting";
		/// <summary>
		/// {0} auth key, {1} lock key, {2} and {3} scan and fax button names, {4} the default fax
		/// application.
		/// </summary>
		private const string MESSAGE = "<AppReqSetCustomApplicationSetting><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><LockKey>{1}</LockKey><ButtonName><ScanButton>{2}</ScanButton><FaxButton>{3}</FaxButton></ButtonName><FaxDefaultApplication>{4}</FaxDefaultApplication></AppReqSetCustomApplicationSetting>";

		public string m_Response;
		public Data.CFault m_Fault;

		public int Execute(SoapInnerBase objSoapIB, DRADEVIO.OpenApiSDKv3.Outer.Struct.cDevPanelDeviceSettingIPData InputData, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cDevPanelDeviceSettingOPData OutputData)
		{
			string appResMessage;
            string AuthKey = objSoapIB.m_AuthKey;
            // The lock key is read from the shared object at call time and sent as it is.
            string LockKey = objSoapIB.m_LockKey;

			/// 
			/// AppReqPanelAppDevicePanelSetDeviceSetting電文要求作成
			/// 
			// The button names are XML-escaped, so markup characters in them stay text.
			string appReqMessage = string.Format(MESSAGE,
				AuthKey,
				LockKey,
				System.Security.SecurityElement.Escape(InputData.DeviceSetting.ScanButtonName),
				System.Security.SecurityElement.Escape(InputData.DeviceSetting.FaxButtonName),
				InputData.DeviceSetting.FaxDefaultSetting);
			int mainResult = 0;     ///MFP側で未使用（省略不可）
			int subResult = 0;      ///MFP側で未使用（省略不可）
			// Logged before the try, so the request shows in the log even when the POST throws.
			SoapInnerBase.xmllog("AppReqSetCustomApplicationSetting Request", appReqMessage);
			try
			{
				/// POST送信,レスポンス受信処理
				appResMessage = objSoapIB.m_Req.Request(COMMAND, mainResult, subResult, appReqMessage);
				m_Response = appResMessage;
				SoapInnerBase.xmllog("AppReqSetCustomApplicationSetting Response", appResMessage);

				/// エラー確認	
				if (CMessageUtility.IsAck(appResMessage, objSoapIB.m_MessageNamespace))
				{
					// On success nothing in the reply is parsed; only the acknowledgement is
					// checked.
					SoapInnerBase.log("DevPanel_SetDeviceSetting", true);
				}
				else
				{
					/// FaultInfo情報取り込み（格納先はCommandMessageに保持）
					m_Fault = CMessageUtility.GetFault(appResMessage, objSoapIB.m_MessageNamespace);
					// エラー処理、エラーコード返却
					SoapInnerBase.log("DevPanel_SetDeviceSetting", false);
					// -4 means the device answered with a fault, which is now in m_Fault.
					return -4;
				}
			}
			/// Catch ハンドリング対象構文エラーをキャッチ
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
				// エラー処理、エラーコード返却
				return -7;
			}
			/// 正常終了
			return -1;
		}
	}

}
