/*
 * Sends the logout request carrying the session's auth key and reports only whether the exchange
 * threw.
 */
using System;
using System.Diagnostics;
using DRADEVIO.OpenApiSDKv3.Outer;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface {
    public class Disconnect {
        private const string COMMAND = "AppReqLogout";
        private const string MESSAGE =
            "<AppReqLogout>" +
                "<OperatorInfo>" +
                    "<AuthKey>{0}</AuthKey>" +
                "</OperatorInfo>" +
              "</AppReqLogout>";

        public string m_Response;

        /// <summary>
        /// プロトコルを実行する 
        /// </summary>
        /// <param name="objInnerBase">SoapInnerBase</param>
        /// <returns>戻り値</returns>
        public int Execute(SoapInnerBase objInnerBase) {
            string response = "";
            //リクエスト情報作成;
            string message = string.Format(MESSAGE, objInnerBase.m_AuthKey);
            int timeout = 0;
            int maxRetryCnt = 0;

            // The reply is stored in m_Response but never checked for ACK or NACK, so any returned
            // reply gives -1 and only an exception gives -7. No request or response logging is
            // done here.
            try {
                //通信処理(通信機能を実施)
                response = objInnerBase.m_Req.Request(COMMAND, timeout, maxRetryCnt, message);
                m_Response = response;
                //正常
                return -1;
            }
            catch (Exception ex) {
                Debug.WriteLine(ex);
                return -7;

            }
        }
    }
}
