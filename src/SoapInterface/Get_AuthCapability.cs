using System;
using DRADEVIO.OpenApiSDKv3.Inner.SDKBaseLibrary;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using System.Xml;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
#if DEBUG
    public class Get_AuthCapability
#else

    internal class Get_AuthCapability
#endif
    {
        private const string COMMAND = "AppReqGetAuthCapability";
        private const string MESSAGE = "<AppReqGetAuthCapability></AppReqGetAuthCapability>";


        /// <summary>応答メッセージ</summary>
        public string m_Response;
        /// <summary>
        /// 障害発生時に取得されるメッセージ
        /// </summary>
        public CFault m_Fault;

        /// <summary>
        /// 本サービスを外部から直接呼び出してください
        /// 認証環境情報取得
        /// </summary>
        /// <param name="OutData">出力パラメータを受け取る構造体</param>
        /// <returns>成功(-1):　失敗(-4 SOAP通信障害 -7 SDK内部障害)</returns>
        public int Execute(SoapInnerBase objSoapInnerBase, ref cGetAuthCapabilityOPData OutData)
        {
            string response;

            string xmlMessage = MESSAGE;
            int moduleNoCapability = 0;
            int timeout = 0;

            SoapInnerBase.xmllog(COMMAND + " Request", xmlMessage);
            try
            {
                // 送信
                response = objSoapInnerBase.m_Req.Request(COMMAND, moduleNoCapability, timeout, xmlMessage);
                m_Response = response;

                SoapInnerBase.xmllog(COMMAND + " Response", response);

                // ACKで発行されたか
                if (CMessageUtility.IsAck(response, objSoapInnerBase.m_MessageNamespace))
                {
                    // 出力パラメータに変換する
                    if (!GetResponseToObject(response, objSoapInnerBase.m_MessageNamespace, ref OutData))
                    {
                        SoapInnerBase.log("Get_AuthCapability", false);
                        return -7; //"共通:SDK内部障害"
                    }

                    // システムログ
                    SoapInnerBase.log("Get_AuthCapability", true);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objSoapInnerBase.m_MessageNamespace);

                    // システムログ
                    SoapInnerBase.log("Get_AuthCapability", false);
                    return -4; //"SOAP通信障害"
                }
                return -1;
            }
            catch (Exception excep)
            {
                //例外スタックトレース出力
                System.Diagnostics.Debug.WriteLine(excep);
                return -7; //"共通:SDK内部障害"
            }
        }
        /// <summary>
        /// 出力データに変換する
        /// </summary>
        private bool GetResponseToObject(
            String xmlMessage,
            String MessageNamespace,
            ref cGetAuthCapabilityOPData OutData)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(xmlMessage);

                // XmlNamespaceManagerの設定
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmldoc.NameTable);
                // 名前空間を設定
                // この例ではメッセージ本文のnamespaceのみ記述。
                // ヘッダ部分も取得することは可能。
                nsmgr.AddNamespace("m", MessageNamespace);


                //認証環境情報リストを参照
                OutData.AuthCapability.EntryEnable = CMessageUtility.GetNodeBool(xmldoc, nsmgr, "/EntryEnable");
                OutData.AuthCapability.MaxEntry = CMessageUtility.GetNodeLong(xmldoc, nsmgr, "/MaxEntry");
                OutData.AuthCapability.MaxAuth = CMessageUtility.GetNodeLong(xmldoc, nsmgr, "/MaxAuth");
                OutData.AuthCapability.MaxTrack = CMessageUtility.GetNodeLong(xmldoc, nsmgr, "/MaxTrack");
                OutData.AuthCapability.AuthType = CEnumConverter.StrToComAuthType(CMessageUtility.GetNodeStr(xmldoc, nsmgr, "/AuthType"));
                OutData.AuthCapability.TrackType = CEnumConverter.StrToComAuthTrackType(CMessageUtility.GetNodeStr(xmldoc, nsmgr, "/TrackType"));
                OutData.AuthCapability.Public = CMessageUtility.GetNodeBool(xmldoc, nsmgr, "/Public");
                OutData.AuthCapability.BoxAdmin = CMessageUtility.GetNodeBool(xmldoc, nsmgr, "/BoxAdmin");
                OutData.AuthCapability.MiddleServerRenewalFlag = CMessageUtility.GetNodeLong(xmldoc, nsmgr, "/MiddleServerRenewalFlag");

                //認証サーバ情報リスト数を参照
                OutData.AuthCapability.AuthenticationServerInfoList.ArraySize = CMessageUtility.GetNodeShort(xmldoc, nsmgr, "/AuthenticationServerInfoList/ArraySize");
                OutData.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo =
                new cAuthenticationServerInfo[OutData.AuthCapability.AuthenticationServerInfoList.ArraySize];

                //認証サーバ情報リストを参照
                XmlNodeList nl = xmldoc.SelectNodes("//AuthenticationServerInfoList/AuthenticationServerInfo", nsmgr);
                int i = 0;
                foreach (XmlNode n in nl)
                {
                    OutData.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo[i].Index = CMessageUtility.GetNodesShort(n, nsmgr, "/Index", i);
                    OutData.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo[i].ServerName = CMessageUtility.GetNodesStr(n, nsmgr, "/ServerName", i);
                    i++;
                }

                return true;
            }
            catch (Exception excep)
            {
                //例外スタックトレース出力
                System.Diagnostics.Debug.WriteLine(excep);
                return false;
            }
        }

    }
}
