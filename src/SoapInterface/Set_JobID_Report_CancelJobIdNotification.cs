/*
 * Cancels job ID notification on the device with a message that carries only the shared auth key.
 * Execute posts it, keeps the raw reply in m_Response, stores any fault in m_Fault, and returns -1
 * on success, -4 on a fault reply, and -7 if posting or checking throws.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class Set_JobID_Report_CancelJobIdNotification
	{
        private const string COMMAND = "AppReqCancelJobIdNotification";
        private const string MESSAGE = "<AppReqCancelJobIdNotification><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo></AppReqCancelJobIdNotification>";
		public string m_Response;
		public Data.CFault m_Fault;

		public int Execute(SoapInnerBase objInnerBase)
		{
			string appResMessage = "";
            // The auth key is the only input, so the shared object must already hold the one to
            // send.
            string appReqMessage = string.Format(MESSAGE,
                                objInnerBase.m_AuthKey);
			int mainResult = 0;     ///MFP側で未使用（省略不可）
			int subResult = 0;      ///MFP側で未使用（省略不可）
			SoapInnerBase.xmllog("AppReqSetApplication Request", appReqMessage);
			try
			{
				/// POST送信,レスポンス受信処理
				appResMessage = objInnerBase.m_Req.Request(COMMAND, mainResult, subResult, appReqMessage);
				// Kept whether or not the reply is acknowledged.
				m_Response = appResMessage;
				SoapInnerBase.xmllog("AppReqSetApplication Response", appResMessage);

				/// エラー確認	
				if (CMessageUtility.IsAck(appResMessage, objInnerBase.m_MessageNamespace))
				{
					SoapInnerBase.log("DevPanel_SetAppScreen", true);
				}
				else
				{
					/// FaultInfo情報取り込み（格納先はCommandMessageに保持）
					m_Fault = CMessageUtility.GetFault(appResMessage, objInnerBase.m_MessageNamespace);
					// エラー処理、エラーコード返却
					SoapInnerBase.log("DevPanel_SetAppScreen", false);
					// -4 means the device replied with a fault; details are in m_Fault.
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
