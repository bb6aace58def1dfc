/*
 * Holds the connection, authentication, version and error state that the SOAP request classes
 * share, and builds the request object they send through. A caller fills the host and credential
 * fields and may run GetOpenApiVersionByHttp. That method reads the device's description document
 * and sets the protocol version, SSL flag, port, product ID and message namespace from it.
 * InitAppReq then builds m_Req from the current field values. Request classes such as the
 * extension-setting one read m_Req, m_AuthKey and m_MessageNamespace from an instance of this
 * class. GetOpenApiError copies m_Fault's details into two flat strings, and log and xmllog write
 * outcome and message traces.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Xml;

using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

using DRADEVIO.OpenAPISDK.BaseLayer.AppRequest;
using DRADEVIO.OpenAPISDK.BaseLayer.DataModels;
using DRADEVIO.OpenAPISDK.BaseLayer.Discovery;

namespace DRADEVIO.OpenApiSDKv3.Inner
{
    /// <summary>
    /// Every field is public and mutable, and the request classes read them directly, so the order
    /// in which callers set them matters.
    /// </summary>
    public class SoapInnerBase
    {
        ////////////////////////////////////////////////////////////////
        /// 共通変数
        ////////////////////////////////////////////////////////////////

        //通信用変数--------------------------------------------------
        public  AppRequest              m_Req;                      //AppRequestクラス
        /// <summary>
        /// Set by both InitAppReq and GetOpenApiVersionByHttp from the current major and minor
        /// version. Request classes pass it to the ack check and bind it to the "m" prefix when
        /// parsing replies.
        /// </summary>
        public  String                  m_MessageNamespace;         //xmlの名前空間(露出)
        //--------------------------------------------------------------

        //コネクト情報管理用変数--------------------------------------
        public  String                  m_AuthKey;                  //認証キー(露出）
        public  long                    m_AuthNo;
        public  String                  m_LockKey;                  //ロックキー

        //--------------------------------------------------------------

        //エラー管理用変数--------------------------------------
        public String                   m_LastErrorApi;             //直近APIエラー情報(使うかは不明
        public int                      m_iRootObjHash;             //重複無いハッシュ値(パスをセットして作成する)内容不明
        //-----------------------------------------------------

        //ヘルパーのデフォルト値---------------------------------------------
        public string m_HostAddress = "";
        /// <summary>
        /// 50001 is the port used when SSL is off. GetOpenApiVersionByHttp switches it to 50003
        /// when the device reports SSL on, and back to 50001 when SSL is off.
        /// </summary>
        public int m_Port = 50001;
        public bool m_Ssl = false;
        public string m_Issuer = "";
        public string m_Subject = "";
        public string m_notBefore = "";
        public string m_notAfter = "";
        public string m_OpenApiUserName = "";
        public string m_OpenApiPassword = "";
        /// <summary>
        /// The same value is used as the timeout for the device description fetch and as
        /// m_Req.Timeout.
        /// </summary>
        public int m_TimeOut = 300000;

        public string m_ProductID = "";

        /// <summary>
        /// Passed to the AppRequest constructor, so it must hold the wanted version before
        /// InitAppReq runs.
        /// </summary>
        public ExVersion m_OapVersion = new ExVersion();
        //------------------------------------------------------------

        //エラー情報格納用変数--------------
        public CFault m_Fault = new CFault();

        /// <summary>
        /// These two strings are filled only by GetOpenApiError.
        /// </summary>
        public String LastOapError_FaultRequest = "";
        public String LastOapError_ErrorDetails = "";
        //----------------------------------

        //DummyInstanceData用変数--------------------------------
        public LoginInfo loginInfo = new LoginInfo();
        //-------------------------------------------------------

        /// <summary>
        /// AppRequestクラスを使うための初期化処理
        /// </summary>
        /// <returns></returns>
        public bool InitAppReq()
        {
            try
            {
                // A null or empty host returns false before m_Req is assigned, so any earlier
                // request object stays in place.
                if (m_HostAddress == null || m_HostAddress == "")
                {
                    return false;
                }
                // Host, port, SSL flag and credentials are passed by value here, so later changes
                // to those fields take effect only after InitAppReq runs again.
                m_Req = new AppRequest(m_HostAddress, m_Port, m_Ssl, m_OpenApiUserName, m_OpenApiPassword, m_OapVersion);

                m_Req.Timeout = m_TimeOut;

                // The namespace carries the version numbers. For example, Major 3 and Minor 2 give
                // a namespace ending in "OpenAPI-3-2".
                m_MessageNamespace = string.Format(
                    "http://www.dradevio.com/service/OpenAPI-{0}-{1}",
                    m_OapVersion.Major, m_OapVersion.Minor);
                return true;
            }
            catch
            {
                // Any exception, such as one from the constructor, is swallowed and shows only as
                // a false return.
                return false;
            }
        }

        /// <summary>
        /// OapVersion取得ダミー処理 デバック用処理
        /// </summary>
        /// <returns></returns>
        public bool GetOpenApiVersionByHttpDummy()
        {
            // Sets a fixed version of 3.2 with SSL off and no device query. m_Port is left at
            // whatever it held.
            m_OapVersion.Major = 3;
            m_OapVersion.Minor = 2;
            m_Ssl = false;
            m_ProductID = "";
            return true;
        }

        /// <summary>
        /// OapVersionを取得する
        /// </summary>
        /// <returns></returns>
        public bool GetOpenApiVersionByHttp(cConnectVersionList ConnectVersionList)
        {
            DeviceDescription dd = new DeviceDescription();
            // IPv6 literals must be bracketed in a URL host, which is why two templates exist.
            // Host names and IPv4 addresses use the first one.
            string DeviceDescriptionURLv4 = "http://{0}/OpenAPI/DeviceDescription/";
            string DeviceDescriptionURLv6 = "http://[{0}]/OpenAPI/DeviceDescription/";
            XmlDocument doc = new XmlDocument();
            
            try
            {
                // IPv6通信時の対応
                if (IsV6Address(m_HostAddress))
                {
                    doc = DeviceDescription.GetDeviceCapabilityByHttp(
                                string.Format(DeviceDescriptionURLv6, m_HostAddress), m_TimeOut);
                }
                else
                {
                    doc = DeviceDescription.GetDeviceCapabilityByHttp(
                                string.Format(DeviceDescriptionURLv4, m_HostAddress), m_TimeOut);
                }

                // When no description document comes back, the call fails before any version, port
                // or SSL field is changed.
                if (doc == null)
                {
                    log("GetISOpenApiVersion", false);
                    return false;
                }
                XmlNode node;

                // ConnectVersionListが指定されている場合
                if (ConnectVersionList.ArraySize > 0)
                {
                    XmlNodeList deviceList;
                    ArrayList cvArray = new ArrayList();    // ConnectVersionから取得
                    ArrayList devArray = new ArrayList();   // DeviceDiscriptionから取得

                    // ConnectVersionLsit内の情報
                    foreach (cConnectVersion ver in ConnectVersionList.ConnectVersion)
                    {
                        // Device versions are later matched by exact string equality, so each
                        // requested version is written in the same "major.minor" form as the
                        // device text.
                        cvArray.Add(string.Format("{0}.{1}", ver.ProtocolVersion.Major, ver.ProtocolVersion.Minor));
                    }

                    // ソートして降順に (as version numbers, so 3.10 comes after 3.2)
                    cvArray.Sort(System.Collections.Generic.Comparer<object>.Create((a, b) => System.Version.Parse((string)a).CompareTo(System.Version.Parse((string)b))));
                    // Sorting ascending and then reversing puts the highest version first. For
                    // example, [3.2, 3.10, 2.0] becomes [3.10, 3.2, 2.0].
                    cvArray.Reverse();

                    // デバイス情報
                    deviceList = doc.SelectNodes("/Configuration/SupportVersionList/SupportVersion");
                    // The XPaths below start with "//", so each SelectNodes call returns the
                    // matching text nodes of the whole document, and Item(cnt) picks the one for
                    // the cnt-th SupportVersion. cnt therefore advances on every pass, including
                    // skipped ones, to stay aligned. Non-numeric Major text makes int.Parse throw,
                    // which fails the whole call.
                    int cnt = 0;
                    foreach (XmlNode supportVersion in deviceList)
                    {
                        // メジャーバージョン100未満のバージョンのみ使用する
                        if (int.Parse(supportVersion.SelectNodes("//SupportVersion/OpenApiVersion/ProtocolVersion/Major/text()").Item(cnt).Value) >= 100)
                        {
                            // 100以上のメジャーバージョンは使用しない
                            cnt++;
                            continue;
                        }

                        // A SupportVersion with Major 3 and Minor 2 becomes "3.2"; a repeated
                        // string is added only once.
                        string capa = string.Format("{0}.{1}", supportVersion.SelectNodes("//SupportVersion/OpenApiVersion/ProtocolVersion/Major/text()").Item(cnt).Value,
                                                    supportVersion.SelectNodes("//SupportVersion/OpenApiVersion/ProtocolVersion/Minor/text()").Item(cnt).Value);
                        // 重複チェック
                        if (!devArray.Contains(capa)) devArray.Add(capa);

                        cnt++;
                    }

                    // ConnectVersionにあってサポートアドレスにあるものを優先から使用する
                    bool bAgreed = false;
                    // The first match in the highest-first list wins. For example, requested
                    // [3.10, 3.2] against device [3.2, 3.0] selects 3.2.
                    foreach (string ConnectVersionCapa in cvArray)
                    {
                        if (devArray.Contains(ConnectVersionCapa))
                        {
                            bAgreed = true;
                            string[] arrVersion = ConnectVersionCapa.Split('.');
                            m_OapVersion.Major = short.Parse(arrVersion[0]);
                            m_OapVersion.Minor = short.Parse(arrVersion[1]);

                            break;
                        }
                    }
                    // No requested version is one that the device supports.
                    if (!bAgreed)
                    {
                        // m_OapVersion keeps its previous value when nothing matches.
                        log("GetISOpenApiVersion", false);
                        return false;
                    }
                }
                // ConnectVersionListが指定されていない場合
                else
                {
                    // Each part is set only when its node exists, so a missing Major or Minor
                    // keeps the earlier value.
                    node = doc.SelectSingleNode("/Configuration/Version/Major/text()");
                    if (node != null)
                    {
                        m_OapVersion.Major = Convert.ToInt16(node.Value);
                    }
                    node = doc.SelectSingleNode("/Configuration/Version/Minor/text()");
                    if (node != null)
                    {
                        m_OapVersion.Minor = Convert.ToInt16(node.Value);
                    }
                }

                XmlNode ndl;
                ndl = doc.SelectSingleNode("/Configuration/OpenApiConfiguration/Ssl/text()");
                if (ndl != null)
                {
                    // Convert.ToBoolean accepts "true" or "false" in any letter case; other text
                    // throws and fails the call. With no Ssl node, both m_Ssl and m_Port keep
                    // their previous values.
                    m_Ssl = System.Convert.ToBoolean(ndl.Value);
                    if (m_Ssl) this.m_Port = 50003;
                    else this.m_Port = 50001;
                }
                ndl = doc.SelectSingleNode("/Configuration/DeviceConfiguration/ProductID/text()");
                if (ndl != null)
                {
                    m_ProductID = ndl.Value;
                }

                // m_Req is not rebuilt here, so the new port and SSL flag reach a request object
                // only through a later InitAppReq call.
                m_MessageNamespace = string.Format(
                    "http://www.dradevio.com/service/OpenAPI-{0}-{1}",
                    m_OapVersion.Major, m_OapVersion.Minor);

                log("GetISOpenApiVersion", true);
                return true;

            }
            catch (Exception ex)
            {
                // The exception text is logged first, followed by the same failure tag that the
                // other failure paths use.
                log(ex.Message, false);
                log("GetISOpenApiVersion", false);
                return false;
            }
        }

        // IPv6アドレスファミリのIPアドレスかどうかのチェック
        public static bool IsV6Address(string source)
        {
          try
          {
            IPAddress address = IPAddress.None;
            // Host names do not parse as addresses, so they return false and are fetched through
            // the IPv4 URL template.
            if (IPAddress.TryParse(source, out address))
            {
              if (address.AddressFamily == AddressFamily.InterNetworkV6)
                return true;
              else
                return false;
            }
            else
            {
              return false;
            }
          }
          catch (Exception ex)
          {
            Debug.WriteLine(ex);
            return false;
          }
        }

        /// <summary>
        /// OpenApiから返ってきたエラー情報を見やすい形に格納しなおす
        /// </summary>
        /// <returns></returns>
        public bool GetOpenApiError()
        {
            // m_Fault starts as a new CFault, so the else branch is taken only if a caller has set
            // it to null.
            if (m_Fault != null)
            {
                LastOapError_FaultRequest = m_Fault.detail.Result.FaultRequest;
                LastOapError_ErrorDetails = m_Fault.detail.Result.ErrorDetails;

                Debug.WriteLine("LastOapError_FaultRequest = " + LastOapError_FaultRequest);
                Debug.WriteLine("LastOapError_ErrorDetails = " + LastOapError_ErrorDetails);
            }
            else
            {
                log("GetLastOpenApiError", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// アウトログを出力する
        /// </summary>
        /// <param name="sMessage"></param>
        /// <param name="bFlg"></param>
        public static void log(String sMessage, bool bFlg)
        {
            // Debug.Print is compiled only into debug builds, so these success or failure lines
            // appear only there.
            if (bFlg)
            {
                Debug.Print("成功:" + sMessage);
            }
            else
            {
                Debug.Print("失敗:" + sMessage);
            }
        }

        /// <summary>
        /// xmlメッセージ(アーギュメントSOAPのやつ)出力用
        /// </summary>
        /// <param name="sTag"></param>
        /// <param name="sXml"></param>
        public static void xmllog(String sTag, String sXml)
        {
            // CLogWriter receives the tag and message in every build, while the Debug copies and
            // the separator line appear only in debug builds.
            CLogWriter.WriteLog(sTag);
            CLogWriter.WriteLog(sXml);
            Debug.Print(sTag);
            Debug.Print(sXml);
            Debug.Print("-----");
        }
    }
}
