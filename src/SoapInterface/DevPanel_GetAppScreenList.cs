/*
 * Requests the device's application list for one function category, authorised with the auth key
 * held by the shared SoapInnerBase. The reply is parsed into an array of cAppInfoMini entries.
 * Execute builds and posts the message, keeps the raw reply in m_Response, and then either parses
 * it through GetResponseToObject or stores the parsed fault in m_Fault. It returns -1 on success,
 * -4 on a fault reply, and -7 on a parse failure or exception.
 */
using System;
using System.Xml;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    public class DevPanel_GetAppScreenList
    {
        private const string COMMAND = "AppReqGetApplicationList";
        /// <summary>
        /// {0} takes the auth key and {1} the requested function category, both inserted as given.
        /// </summary>
        private const string MESSAGE = "<AppReqGetApplicationList><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><FunctionCategory>{1}</FunctionCategory></AppReqGetApplicationList>";

        /// <summary>
        /// Raw reply of the latest call, set whether or not it was acknowledged.
        /// </summary>
        public string m_Response;
        /// <summary>
        /// Set only on a fault reply and not cleared on success, so after a successful call it can
        /// still hold an earlier fault.
        /// </summary>
        public Data.CFault m_Fault;

        public int Execute(SoapInnerBase objInnerIB, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cDevPanelGetAppScreenListIPData InData, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cDevPanelGetAppScreenListOPData OutData)
        {
            string appResMessage;
            // The auth key comes from the shared object, so whatever it holds at call time, even
            // an empty string, is sent.
            string AuthKey = objInnerIB.m_AuthKey;

            /// 
            /// AppReqGetApplicationList電文要求作成
            /// 
            string appReqMessage = string.Format(MESSAGE,
                AuthKey,
                InData.FuncGroup);
            // These values are passed to Request unchanged.
            int mainResult = 0;     ///MFP側で未使用（省略不可）
            int subResult = 0;      ///MFP側で未使用（省略不可）
            // The request is logged before the try, so it is logged even when posting then throws.
            SoapInnerBase.xmllog("AppReqGetApplicationList Request", appReqMessage);
            try
            {
                /// POST送信,レスポンス受信処理
                appResMessage = objInnerIB.m_Req.Request(COMMAND, mainResult, subResult, appReqMessage);
                m_Response = appResMessage;
                SoapInnerBase.xmllog("AppReqGetApplicationList Response", appResMessage);

                /// エラー確認	
                if (CMessageUtility.IsAck(appResMessage, objInnerIB.m_MessageNamespace))
                {
                    // A reply that cannot be read returns -7, as an exception would.
                    if (!GetResponseToObject(appResMessage, objInnerIB.m_MessageNamespace, ref OutData))
                    {
                        SoapInnerBase.log("DevPanel_GetAppScreenList", false);
                        return -7;
                    }
                    SoapInnerBase.log("DevPanel_GetAppScreenList", true);
                }
                else
                {
                    /// FaultInfo情報取り込み
                    m_Fault = CMessageUtility.GetFault(appResMessage, objInnerIB.m_MessageNamespace);
                    // エラー処理、エラーコード返却
                    SoapInnerBase.log("DevPanel_GetAppScreenList", false);
                    // -4 signals a fault reply; details are in m_Fault.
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

        /// <summary>
        /// Sizes the output array from the reply's ArraySize and fills one slot per BasicInfo node
        /// in document order; returns false on any exception. If the reply lists more nodes than
        /// ArraySize, for example ArraySize 2 with three BasicInfo nodes, the third write goes past
        /// the array and the method returns false. Fewer nodes leave the trailing slots at their
        /// defaults.
        /// </summary>
        private bool GetResponseToObject(string xmlMessage, string MessageNamespace, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cDevPanelGetAppScreenListOPData OutData)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // reply.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlMessage);
                System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(doc.NameTable);
                // Binds the prefix m to the reply's message namespace for the XPath lookups.
                nsmgr.AddNamespace("m", MessageNamespace);
                OutData.List.ArraySize = CMessageUtility.GetNodeShort(doc, nsmgr, "/BasicInfoList/ArraySize");
                // The array length is ArraySize as reported by the device, not the number of nodes
                // found.
                OutData.List.AppInfoMini = new DRADEVIO.OpenApiSDKv3.Outer.Struct.cAppInfoMini[OutData.List.ArraySize];
                System.Xml.XmlNodeList nodes = doc.SelectNodes("//BasicInfoList/BasicInfo", nsmgr);
                int cnt = 0;
                foreach (System.Xml.XmlNode n in nodes)
                {
                    OutData.List.AppInfoMini[cnt].Name = CMessageUtility.GetNodesStr(n, nsmgr, "/Name", cnt);
                    OutData.List.AppInfoMini[cnt].Entry = CMessageUtility.GetNodesBool(n, nsmgr, "/Entry", cnt);
                    OutData.List.AppInfoMini[cnt].Index = CMessageUtility.GetNodesInt(n, nsmgr, "/ApplicationNo", cnt);
                    OutData.List.AppInfoMini[cnt].AppType = CMessageUtility.GetNodesStr(n, nsmgr, "/AppType", cnt);
                    // cnt is both the array slot and the index handed to the node helpers, so it
                    // must advance once per node.
                    cnt++;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                return false;
            }
            return true;
        }
    }
}
