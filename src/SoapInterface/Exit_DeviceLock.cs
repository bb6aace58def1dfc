/*
 * Sends the request that ends a device lock, pairing the session's auth key with the lock key held
 * in SoapInnerBase, and maps the device's answer to a result code without reading anything else
 * from it.
 */
using System;
using System.Diagnostics;
using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface {
    public class Exit_DeviceLock {
        private const string COMMAND = "AppReqExitDeviceLock";
        private const string MESSAGE =
            "<AppReqExitDeviceLock>" +
              "<OperatorInfo>" +
                "<AuthKey>{0}</AuthKey>" +
              "</OperatorInfo>" +
              "<LockKey>{1}</LockKey>" +
            "</AppReqExitDeviceLock>";

        public string m_Response;
        /// <summary>
        /// Written only on a NACK; it is not cleared when a later call gets an ACK.
        /// </summary>
        public CFault m_Fault;

        /// <summary>
        /// プロトコルを実行する 
        /// </summary>
        /// <param name="objSoapIB">SoapInnerBase</param>
        /// <returns>戻り値</returns>
        public int Execute(SoapInnerBase objSoapIB) {
            string response;
            //リクエスト情報作成
            string authKey = objSoapIB.m_AuthKey;
            string lockKey = objSoapIB.m_LockKey;
            // Both keys are inserted as is, auth key as {0} and lock key as {1}, with no XML
            // escaping; the message is built and logged before the try, so failures there reach
            // the caller.
            string message = string.Format(MESSAGE, authKey, lockKey);
            int timeout = 0;
            int maxRetryCnt = 0;

            // ログ
            SoapInnerBase.xmllog("AppReqExitDeviceLock Request", message);

            try {
                //通信処理(通信機能を実施)
                response = objSoapIB.m_Req.Request(COMMAND, timeout, maxRetryCnt, message);
                m_Response = response;

                // ログ
                SoapInnerBase.xmllog("AppReqExitDeviceLock Response", response);

                // -1 on ACK, -4 on NACK with the fault kept in m_Fault, -7 if anything inside the
                // try throws.
                if (CMessageUtility.IsAck(response, objSoapIB.m_MessageNamespace) == true) {
                    SoapInnerBase.log("ExitDeviceLock", true);
                }
                else {
                    m_Fault = CMessageUtility.GetFault(response, objSoapIB.m_MessageNamespace);
                    SoapInnerBase.log("ExitDeviceLock", false);
                    return -4;
                }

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
