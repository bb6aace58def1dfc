/*
 * Sends one AppReqSetJobIdNotification request carrying the auth key, an overwrite flag, an
 * address and a port number, and reports whether the device acknowledged it. No reply content is
 * parsed. An acknowledgement gives RET_OK; any other reply fills m_Fault and gives RET_NG_FAULT,
 * and an exception inside the try gives RET_NG_EXCEPT.
 */
using System;
using System.Xml.XPath;

using CMessageUtility = DRADEVIO.OpenApiSDKv3.Inner.CMessageUtility;
using CEnumConverter = DRADEVIO.OpenApiSDKv3.Inner.CEnumConverter;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// ジョブID通知設定プロジェクトサブクラス
    /// </summary>
    public class Set_JobID_Report_SetJobIdNotification
    {
        #region private const
        private const string COMMAND = "AppReqSetJobIdNotification";
        /// <summary>
        /// Placeholders are {0} auth key, {1} overwrite flag, {2} address and {3} port; values are
        /// inserted as they are.
        /// </summary>
        private const string MESSAGE = 
            "<AppReqSetJobIdNotification>"
            + "<OperatorInfo>"
            + "<AuthKey>{0}</AuthKey>"
            + "</OperatorInfo>"
            + "<Common>"
            + "<OverWrite>{1}</OverWrite>"
            + "<Address>{2}</Address>"
            + "<PortNo>{3}</PortNo>"
            + "</Common>"
            + "</AppReqSetJobIdNotification>";
        public string m_Response;

        public Data.CFault m_Fault;
        #endregion

        #region Public Methods
        /// <summary>
        /// ジョブID通知設定設定要求
        /// </summary>
        /// <param name="OverWrite">上書き</param>
        /// <param name="strHost">ホスト名</param>
        /// <param name="lPortNo">ポート番号</param>
        /// <returns></returns>
        public Int32 Execute(SoapInnerBase objInnerBase, bool OverWrite, string strHost, Int64 lPortNo)
        {
            // objInnerBase is read outside the try while formatting, so a null argument throws to
            // the caller.
            string strResponse = "";
            // bool.ToString gives "True" or "False", lowered to "true" or "false"; the Int64 port
            // is written as plain digits, for example 9100.
            string strSendMessage = string.Format(MESSAGE,
                                                objInnerBase.m_AuthKey,
                                                OverWrite.ToString().ToLower(),
                                                strHost,
                                                lPortNo);
            Int32 iReti = 0;
            Int32 iRetryTimer = 0;

            // ログ出力(要求開始)
            SoapInnerBase.xmllog("AppReqSetApplication Request", strSendMessage);
            try
            {
                // リクエスト実行
                strResponse =
                    objInnerBase.m_Req.Request(
                                            COMMAND,
                                            iReti,
                                            iRetryTimer,
                                            strSendMessage);
                // Kept before the acknowledgement check, since the raw reply is the only output of
                // this call besides the code.
                this.m_Response = strResponse;

                // ログ出力(要求終了、Response)
                SoapInnerBase.xmllog("AppReqSetApplication Response", strResponse);
                // ACKエラーチェック
                if (CMessageUtility.IsAck(strResponse, objInnerBase.m_MessageNamespace))
                {
                    // ログ出力(要求終了、成功)
                    SoapInnerBase.log("DevPanel_SetAppScreen", true);
                }
                else     // Fault
                {
                    // ログ出力(要求終了、失敗)
                    m_Fault = CMessageUtility.GetFault(strResponse, objInnerBase.m_MessageNamespace);
                    SoapInnerBase.log("DevPanel_SetAppScreen", false);
                    return Inner.Data.Enum.RET_NG_FAULT;
                }
                return Inner.Data.Enum.RET_OK;
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                return Inner.Data.Enum.RET_NG_EXCEPT;
            }
        }
        #endregion
    }
}
