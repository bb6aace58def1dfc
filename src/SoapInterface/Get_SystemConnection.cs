/*
 * Asks the device, through AppReqGetDeviceInfoDetail with RequestItem SystemConnection, whether
 * MobilePrint and PrefixSuffix are on, and stores them as two booleans in OutputData. Execute
 * delegates to GetSystemConnection, which sends the request and keeps the reply in m_Response. On
 * an acknowledgement it parses the reply with GetResponseNode; otherwise it records the fault in
 * m_Fault.
 */
using System;
using System.Xml.XPath;

using CMessageUtility = DRADEVIO.OpenApiSDKv3.Inner.CMessageUtility;
using CEnumConverter = DRADEVIO.OpenApiSDKv3.Inner.CEnumConverter;
#region using Outer.Struct namespace
using eReportPrint = DRADEVIO.OpenApiSDKv3.Outer.Struct.eReportPrint;
using cPdlInfo = DRADEVIO.OpenApiSDKv3.Outer.Struct.cPdlInfo;
using ePdlType = DRADEVIO.OpenApiSDKv3.Outer.Struct.ePdlType;
using cControllerInf = DRADEVIO.OpenApiSDKv3.Outer.Struct.cControllerInf;
using eControllerType = DRADEVIO.OpenApiSDKv3.Outer.Struct.eControllerType;
using eControllerInfo = DRADEVIO.OpenApiSDKv3.Outer.Struct.eControllerInfo;
#endregion using Outer.Struct namespace

using System.Xml;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// SystemConnection情報取得プロジェクトサブクラス
    /// </summary>
    public class Get_SystemConnection
    {
        /// <summary>
        /// Last raw reply, stored before the acknowledgement check.
        /// </summary>
        public string m_Response;

        public Data.CFault m_Fault;

        #region Public Methods

        /// <summary>
        /// SystemConnection情報取得要求
        /// </summary>
        /// <param name="objInnerBase">イニシャライザ</param>
        /// <param name="OutputData">出力用構造体</param>
        /// <returns></returns>
        public Int32 Execute(SoapInnerBase objInnerBase, ref Outer.Struct.cGetSystemConnection OutputData)
        {
            // GetSystemConnection catches its own exceptions and returns RET_NG_FAULT or
            // RET_NG_EXCEPT for them, so this handler only sees exceptions thrown outside that
            // method.
            try
            {
                // 要求
                return GetSystemConnection(objInnerBase, ref OutputData);
            }
            catch (System.Exception e)    // 想定外の例外発生
            {
                System.Diagnostics.Debug.WriteLine(e);
                // Covers exceptions thrown before GetSystemConnection's try, such as a null
                // objInnerBase read while formatting the message.
                return -8;
            }
        }
        #endregion

        /// <summary>
        /// SystemConnection情報取得要求
        /// </summary>
        /// <param name="objInnerBase">イニシャライザ</param>
        /// <param name="OutputData">出力用構造体</param>
        private int GetSystemConnection(SoapInnerBase objInnerBase,
                 ref Outer.Struct.cGetSystemConnection OutputData)
        {
            string command = "AppReqGetDeviceInfoDetail";
            string message = "<AppReqGetDeviceInfoDetail><RequestItem>SystemConnection</RequestItem><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo></AppReqGetDeviceInfoDetail>";
            int iRetry = 0;
            int iRetryInterval = 0;
            string xml = "";
            // The template has only {0}, so string.Format ignores the retry values given as extra
            // arguments and the message carries just the auth key.
            string send = string.Format(message,
                                        objInnerBase.m_AuthKey,
                             iRetry,
                             iRetryInterval);
            // These zero values, not iRetry and iRetryInterval, are the ones passed to Request.
            int iReti = 0;
            int iRetryTimer = 0;
            try
            {
                xml = objInnerBase.m_Req.Request(command, iReti, iRetryTimer, send);
                this.m_Response = xml;

                if (CMessageUtility.IsAck(xml, objInnerBase.m_MessageNamespace))
                {
                    if (!GetResponseNode(
                                    m_Response,
                                    objInnerBase.m_MessageNamespace,
                                    ref OutputData))
                    {
                        // A false parse result, including a reply missing either flag, becomes
                        // RET_NG_EXCEPT.
                        return Inner.Data.Enum.RET_NG_EXCEPT;
                    }
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(xml, objInnerBase.m_MessageNamespace);
                    // Fault details go to debug output and m_Fault; the caller gets RET_NG_FAULT.
                    System.Diagnostics.Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return Inner.Data.Enum.RET_NG_FAULT;
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                return Inner.Data.Enum.RET_NG_EXCEPT;
            }
            return Inner.Data.Enum.RET_OK;
        }

        /// <summary>
        /// SystemConnection情報レスポンス内容解析
        /// </summary>
        /// <param name="xmlMessage">レスポンス解析内容</param>
        /// <param name="MessageNamespace">レスポンスネームスペース</param>
        /// <param name="OutputData">出力用構造体</param>
        protected bool GetResponseNode(string xmlMessage, string MessageNamespace, ref Outer.Struct.cGetSystemConnection OutputData)
        {
            XmlDocument XmlDoc = new XmlDocument();
            // Malformed XML throws here, outside the try, and GetSystemConnection catches it,
            // giving RET_NG_EXCEPT.
            XmlDoc.LoadXml(xmlMessage);

            XmlNamespaceManager NsManager = new XmlNamespaceManager(XmlDoc.NameTable);
            NsManager.AddNamespace("m", MessageNamespace);

            try
            {
                //モバイルプリント利用可

                string strMobilePrint = XmlDoc.SelectSingleNode("//SystemConnection/MobilePrint/text()").Value;
                // Only the exact text "On" gives true, so "on" or "Off" give false. An absent or
                // empty MobilePrint element has no text node, so Value throws and the catch
                // returns false.
                if (strMobilePrint == "On")
                {
                    OutputData.MobilePrint = true;
                }
                else
                {
                    OutputData.MobilePrint = false;
                }

                // PrefixSuffix is read only after MobilePrint succeeded, using the same On-only
                // rule.
                string strPrefixSuffix = XmlDoc.SelectSingleNode("//SystemConnection/PrefixSuffix/text()").Value;
                if (strPrefixSuffix == "On")
                {
                    OutputData.PrefixSuffix = true;
                }
                else
                {
                    OutputData.PrefixSuffix = false;
                }
            }
            catch (System.Exception e)
            {
                // A missing element or text node ends parsing here, so flags not yet reached keep
                // their earlier values, and the false result tells the caller.
                System.Diagnostics.Debug.WriteLine(e);
                return false;
            }
            return true;
        }
    }
}
