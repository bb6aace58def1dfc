/*
 * Registers a job trace on the device. It picks a message keyed by driver job ID or by job ID,
 * adding the trace time and the host address and port passed in, and authorises it with the shared
 * auth key. Execute posts it, keeps the raw reply in m_Response, stores a fault in m_Fault, and
 * returns -1 on success, -4 on a fault reply, and -7 if posting or checking throws.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class Reserve_EventReport
	{
        private const string COMMAND = "AppReqSetJobTrace";
        private const string MESSAGE_JOBID = "<AppReqSetJobTrace><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><JobID>{1}</JobID><Time>{2}</Time><HostInfo><Address>{3}</Address><PortNo>{4}</PortNo></HostInfo></AppReqSetJobTrace>";
        private const string MESSAGE_DRIVERID = "<AppReqSetJobTrace><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><DriverJobID>{1}</DriverJobID><Time>{2}</Time><HostInfo><Address>{3}</Address><PortNo>{4}</PortNo></HostInfo></AppReqSetJobTrace>";
		public string m_Response;
		public Data.CFault m_Fault;

        /// <summary>
        /// Status is passed by reference but is only read here.
        /// </summary>
        public int Execute(SoapInnerBase objInnerBase, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cTargetStatus Status, string strHost, long lPort)
        {
			string appResMessage = "";
			string appReqMessage = "";
			int mainResult = 0;     ///MFP側で未使用（省略不可）
			int subResult = 0;      ///MFP側で未使用（省略不可）

            // Only JobTraceByDriverID selects the driver template; every other trace type sends
            // JobID.
            if (Status.JobTrace.Type == DRADEVIO.OpenApiSDKv3.Outer.Struct.eJobTraceType.JobTraceByDriverID)
            {
                appReqMessage = string.Format(MESSAGE_DRIVERID,
                    objInnerBase.m_AuthKey,
                    Status.JobTrace.DriverJobID,
                    Status.JobTrace.Time,
                    strHost,
                    lPort);
            }
            else
            {
                appReqMessage = string.Format(MESSAGE_JOBID,
                    objInnerBase.m_AuthKey,
                    Status.JobTrace.JobID,
                    Status.JobTrace.Time,
                    strHost,
                    lPort);
            }

			// The request is logged before the try, so it is logged even when the POST throws.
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
					// -4 means a fault reply; details are in m_Fault.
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
