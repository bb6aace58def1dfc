/*
 * Fetches the device's custom application settings and copies them into the caller's
 * cDevPanelDeviceSettingOPData. Execute builds the request from the session's auth key held in
 * SoapInnerBase, sends it through m_Req and logs both directions. On an ACK it hands the reply to
 * GetResponseToObject, which reads the button names, the fax default application value, the
 * registration counts and the version. The raw reply stays in m_Response, and a NACK's fault in
 * m_Fault, for the caller to inspect after Execute returns.
 */
using System;
using System.Xml;
using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using System.Diagnostics;


namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    public class DevPanel_GetDeviceSetting
    {
        /// <summary>
        /// Operation name passed to the request channel; MESSAGE is the body sent under it, with
        /// {0} filled by the auth key.
        /// </summary>
        private const string COMMAND = "AppReqGetCustomApplicationSetting";
        private const string MESSAGE =
            "<AppReqGetCustomApplicationSetting>" +
             "<OperatorInfo>" +
               "<AuthKey>{0}</AuthKey>" +
             "</OperatorInfo>" +
           "</AppReqGetCustomApplicationSetting>";

        /// <summary>
        /// Raw reply from the last call, set as soon as Request returns, so it is kept for ACK,
        /// NACK and parse failures alike.
        /// </summary>
        public string m_Response;
        /// <summary>
        /// Written only when the device answers with a NACK; an ACK leaves whatever an earlier call
        /// on this instance stored.
        /// </summary>
        public CFault m_Fault;

        /// <summary>
        /// プロトコルを実行する 
        /// </summary>
        /// <param name="objSoapIB">SoapInnerBase</param>
        /// <param name="OutputData">戻り値</param>
        /// <returns>戻り値</returns>
        public int Execute(SoapInnerBase objSoapIB, ref cDevPanelDeviceSettingOPData OutputData)
        {
            string response;
            //リクエスト情報作成
            string authKey = objSoapIB.m_AuthKey;
            // The key goes into the markup as is, with no XML escaping. Building and logging the
            // request happen before the try, so an exception there reaches the caller instead of
            // becoming -7.
            string message = string.Format(MESSAGE, authKey);
            int Timeout = 0;
            int MaxRetryCnt = 0;

            // ログ
            SoapInnerBase.xmllog("AppReqGetCustomApplicationSetting Request", message);

            // 通信処理
            try
            {
                //通信処理(通信機能を実施)
                response = objSoapIB.m_Req.Request(COMMAND, Timeout, MaxRetryCnt, message);
                m_Response = response;

                // ログ
                SoapInnerBase.xmllog("AppReqGetCustomApplicationSetting Response", response);

                // The result is -1 when the ACK parses, -4 on a NACK, and -7 when the reply cannot
                // be parsed or any call in the try throws; the exception path writes no log entry.
                if (CMessageUtility.IsAck(response, objSoapIB.m_MessageNamespace) == true)
                { // ACKの場合
                    
                    // A reply that fails to parse returns -7, as an exception would.
                    if (!GetResponseToObject(response, objSoapIB.m_MessageNamespace, ref OutputData))
                    {
                        SoapInnerBase.log("DevPanel_GetDeviceSetting", false);
                        return -7;
                    }

                    SoapInnerBase.log("DevPanel_GetDeviceSetting", true);
                }
                else
                { // NACKの場合 結果通知
                    m_Fault = CMessageUtility.GetFault(response, objSoapIB.m_MessageNamespace);
                    SoapInnerBase.log("DevPanel_GetDeviceSetting", false);
                    return -4;
                }

                //正常
                return -1;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return -7;
            }

        }

        /// <summary>
        /// xmlメッセージを構造体に変換する
        /// </summary>
        /// <param name="xmlMessage">xmlメッセージ</param>
        /// <param name="MessageNamespace">xml名前空間</param>
        /// <param name="OutData">構造体</param>
        /// <returns>変換結果</returns>
        private bool GetResponseToObject(string xmlMessage, string MessageNamespace, ref cDevPanelDeviceSettingOPData OutData)
        {
            // Returns true even when some sections are absent; only an exception, such as
            // malformed XML from LoadXml, yields false.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlMessage);

                XmlNamespaceManager nsManager = new XmlNamespaceManager(xmlDoc.NameTable);
                nsManager.AddNamespace("m", MessageNamespace);

                // ボタン名称
                XmlNode node = xmlDoc.SelectSingleNode("//ButtonName", nsManager);
                // ButtonName, Resistration and Version are each optional: when one is missing, its
                // OutData fields keep the values the caller passed in. The fax default value below
                // is read from the whole document, not from a section node.
                if (node != null)
                {
                    OutData.DeviceSetting.FaxButtonName = CMessageUtility.GetNodeStr(node, nsManager, "/FaxButton");
                    OutData.DeviceSetting.ScanButtonName = CMessageUtility.GetNodeStr(node, nsManager, "/ScanButton");
                }
                // 初期画面設定
                OutData.DeviceSetting.FaxDefaultSetting = CMessageUtility.GetNodeInt(xmlDoc, nsManager, "/FaxDefaultApplication");

                // アドレス帳登録情報
                node = xmlDoc.SelectSingleNode("//Resistration", nsManager);
                if (node != null)
                {
                    // Six short values are read through the helper with paths relative to the
                    // Resistration node.
                    OutData.DeviceSetting.Registration.MaxEntry = CMessageUtility.GetNodeShort(node, nsManager, "/MaxEntry");
                    OutData.DeviceSetting.Registration.Entry = CMessageUtility.GetNodeShort(node, nsManager, "/Entry");
                    OutData.DeviceSetting.Registration.MaxInternal = CMessageUtility.GetNodeShort(node, nsManager, "/MaxInternal");
                    OutData.DeviceSetting.Registration.Internal = CMessageUtility.GetNodeShort(node, nsManager, "/Internal");
                    OutData.DeviceSetting.Registration.MaxDynamic = CMessageUtility.GetNodeShort(node, nsManager, "/MaxDynamic");
                    OutData.DeviceSetting.Registration.Dynamic = CMessageUtility.GetNodeShort(node, nsManager, "/Dynamic");
                }

                // バージョン情報
                node = xmlDoc.SelectSingleNode("//Version", nsManager);
                if (node != null)
                {
                    // Major and minor are read as shorts relative to the Version node.
                    OutData.DeviceSetting.Version.Major = CMessageUtility.GetNodeShort(node, nsManager, "/Major");
                    OutData.DeviceSetting.Version.Minor = CMessageUtility.GetNodeShort(node, nsManager, "/Minor");
                }

                // Reaching here means nothing threw; it does not mean every section was present.
                return true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
        }


    }
}
