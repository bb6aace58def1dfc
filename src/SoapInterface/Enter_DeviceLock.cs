/*
 * Asks the device to start an operation lock. It builds one AppReqEnterDeviceLock message with the
 * session's AuthKey and the LOCK_TIME_OUT value and sends it through objSoapIB.m_Req. On an
 * acknowledged reply it stores the returned LockKey in objSoapIB.m_LockKey. The outcome is
 * returned as a SoapException.ErrorCode value cast to int, and nothing is thrown. m_Response and
 * m_Fault keep the raw reply and the parsed fault for the caller.
 */
using System;
using System.Net.Sockets;
using System.Diagnostics;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary> 端末操作排他を開始します。 </summary>
    public class Enter_DeviceLock
    {
        #region CONST項目
        private const string COMMAND = "AppReqEnterDeviceLock";
        private const string MESSAGE = "<AppReqEnterDeviceLock>" +
                                            "<OperatorInfo>" +
                                                "<AuthKey>{0}</AuthKey>" +
                                            "</OperatorInfo>" +
                                            "<LockType>DownloadLock</LockType>" +
                                            "<TimeOut>{1}</TimeOut>" +
                                        "</AppReqEnterDeviceLock>";
        private const int LOCK_TIME_OUT = 60;
        #endregion

        #region メンバ
        public string m_Response;
        public CFault m_Fault;
        #endregion

        #region メソッド
        /// <summary>
        /// 端末操作排他を開始
        /// </summary>
        /// <param name="objSoapIB">[in]Inner値</param>
        /// <returns>エラーコード</returns>
        public int Execute(SoapInnerBase objSoapIB)
        {
            string tempResponse, tempMessage;
            tempMessage = string.Format(MESSAGE, objSoapIB.m_AuthKey, LOCK_TIME_OUT);
            // The copy written to the logs has asterisks in place of the auth key; only
            // tempMessage, which is sent, holds the real key.
            string logMessage = string.Format(MESSAGE, "********", LOCK_TIME_OUT);

            int iMsgPriority = 0;
            int iOrgMsgPriority = 0;

            SoapInnerBase.xmllog("AppReqEnterDeviceLock Request", logMessage);

            try
            {
                SoapInnerBase.log("EnterDeviceLock_In" + logMessage, false);
                // Clearing the key before the request means a rejected reply, a reply without a
                // key or an exception from Request leaves m_LockKey empty instead of holding an
                // earlier lock's key.
                objSoapIB.m_LockKey = "";

                tempResponse = objSoapIB.m_Req.Request(COMMAND, iMsgPriority, iOrgMsgPriority, tempMessage);

                SoapInnerBase.log("EnterDeviceLock_Out" + tempResponse, false);
                // Set the received response.
                m_Response = tempResponse;
                SoapInnerBase.xmllog("AppReqEnterDeviceLock Response", tempResponse);
                if (CMessageUtility.IsAck(tempResponse, objSoapIB.m_MessageNamespace))
                {
                    objSoapIB.m_LockKey = CMessageUtility.GetResponseNode(m_Response, objSoapIB.m_MessageNamespace, "/LockKey");
                }
                else
                {
                    // Error
                    m_Fault = CMessageUtility.GetFault(tempResponse, objSoapIB.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    SoapInnerBase.log("EnterDeviceLock", false);
                    return (int)SoapException.ErrorCode.SOAPERR_PARA;
                }


                // An acknowledged reply with no LockKey value is also reported as SOAPERR_PARA, so
                // SOAPERR_OK means a non-empty key is stored.
                if (objSoapIB.m_LockKey == null || "".Equals(objSoapIB.m_LockKey))
                {
                    SoapInnerBase.log("EnterDeviceLock", false);
                    return (int)SoapException.ErrorCode.SOAPERR_PARA;

                }
                else
                {
                    SoapInnerBase.log("EnterDeviceLock", true);
                    return (int)SoapException.ErrorCode.SOAPERR_OK;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                // Any exception, whether from Request, the XML helpers or the fault handling,
                // becomes SOAPERR_INNER; m_Response still holds the reply if one arrived.
                return (int)SoapException.ErrorCode.SOAPERR_INNER;
            }
        }
        #endregion
    }
}
