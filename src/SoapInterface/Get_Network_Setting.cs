/*
 * Reads a device's network settings one area at a time into the caller's cGetNetworkSettingOPData.
 * Execute runs eighteen request methods in a fixed order. Each one sends an
 * AppReqGetDeviceInfoDetail body naming one area in RequestItem through objInnerBase.m_Req. On an
 * acknowledged reply, a matching GetResponseNode method takes the first element named after the
 * area and deserializes it with XmlSerializer into the GetNetworkInf field of that name; any other
 * reply is read as a fault. The fields m_Response and m_Fault are shared by all areas and are
 * overwritten as the sequence runs. A request method that returns false makes the result -7
 * without stopping later areas.
 */
using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;

using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// 機能情報:ネットワーク設定取得クラス
    /// </summary>
    public class Get_Network_Setting
    {
        /// <summary>
        /// レスポンスメッセージ
        /// </summary>
        public string m_Response;

        /// <summary>
        /// フォルトメッセージクラス
        /// </summary>
        public CFault m_Fault;

        /// <summary>
        /// 機能情報共通の機能情報アクセスメソッド転送処理
        /// </summary>
        /// <param name="objInnerBase">アプリケーションで機能情報を使用するためのOpenAPI情報インスタンス</param>
        /// <param name="OutputData">機能情報群プロパティ</param>
        /// <returns>
        /// -1:成功
        /// -7:失敗
        /// </returns>
        public int Execute(SoapInnerBase objInnerBase, ref cGetNetworkSettingOPData OutputData)
        {
            // 処理結果
            // -1:成功
            // -7:失敗
            try
            {
                //取得
                bool bOk = GetDeviceInfoDetail_TcpipGeneral(objInnerBase,ref OutputData);
                // The &= operator on bool does not short-circuit, so every later method still runs
                // after bOk turns false, and bOk ends true only if all eighteen returned true.
                // Example: if Lpr returns false and the rest return true, bOk becomes false here
                // and the sixteen areas after it are still requested.
                bOk &= GetDeviceInfoDetail_Lpr(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_RawPort(objInnerBase, ref OutputData);
                bOk &= GetDeviceInfoDetail_Ipp(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_Ftpd(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_FtpClient(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_Http(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_MailSend(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_MailReceive(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_Slp(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_Ldap(objInnerBase,ref OutputData);
                // OpenApi is the one area whose parser deserializes into a type not named after
                // the area, cOpenAPIInf; the result is still stored in GetNetworkInf.OpenApi like
                // the others.
                bOk &= GetDeviceInfoDetail_OpenApi(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_Filtering(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_Ntp(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_NetWare(objInnerBase,ref OutputData);
                bOk &= GetDeviceInfoDetail_AppleTalk(objInnerBase, ref OutputData);
                bOk &= GetDeviceInfoDetail_WindowsNetwork(objInnerBase,ref OutputData);
                // NetworkFax runs last, so when its request returns, m_Response ends up holding
                // the NetworkFax reply whatever happened to the earlier areas.
                bOk &= GetDeviceInfoDetail_NetworkFax(objInnerBase,ref OutputData);
                // Each per-area method catches its own exceptions. A device that rejects one area,
                // or answers it with malformed XML, leaves that area's field as it was and the
                // loop goes on; any such area makes the result -7.
                return bOk ? (-1) : (-7);
            }
            catch (Exception ex)
            {
                // Reached only by an exception thrown outside the per-area try blocks, for example
                // while a request string reads objInnerBase.m_AuthKey with objInnerBase null. The
                // areas after the one that threw are then never requested, and OutputData keeps
                // whatever was already copied into it.
                Debug.WriteLine(ex);
                return (-7);
            }
        }

        /// <summary>
        /// Asks the device for the TcpipGeneral area and, on an acknowledged reply, copies it into
        /// OutputData.GetNetworkInf.TcpipGeneral. Every failure is written to the debug output; a
        /// transport failure or a fault reply returns false, and a parse error is not reported.
        /// </summary>
        bool GetDeviceInfoDetail_TcpipGeneral(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            // The RequestItem text selects which settings area the device returns. It must match
            // the element name that GetResponseNode_TcpipGeneral later looks for.
            request += "<RequestItem>TcpipGeneral</RequestItem>";
            // The AuthKey is read from objInnerBase again for each area, so each of the eighteen
            // requests in one Execute carries the key as it stands when that request is built.
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            // Timeout and RetryCount are zero for every area in this class and go to Request
            // unchanged.
            int Timeout=0;
            int RetryCount=0;

            // The request string above is built outside this try, so an exception there escapes to
            // Execute's catch instead of making this method return false.
            try
            {
                // The operation name passed first matches the root element of the body,
                // AppReqGetDeviceInfoDetail. The reply comes back as a string that IsAck checks
                // and, on the acknowledged path, is parsed as XML.
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                // m_Response is set before the acknowledge check, so it holds fault replies too.
                // If Request throws, m_Response keeps its previous value. The parser is handed
                // m_Response, which equals response at this point.
                m_Response = response;
                // IsAck chooses the branch using objInnerBase.m_MessageNamespace, and the same
                // namespace string reaches both GetResponseNode_TcpipGeneral and GetFault.
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // A missing TcpipGeneral element, or a reply that does not deserialize, is
                    // handled inside the parser. This method then still returns true, and Execute
                    // does not count the area as failed.
                    GetResponseNode_TcpipGeneral(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    // m_Fault is assigned only on this path and never cleared, so after a run it
                    // may hold the fault of an earlier area or of an earlier Execute call.
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    // If m_Fault, its detail or its Result is null, this access throws
                    // NullReferenceException, which the catch below turns into the same false
                    // result.
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // The exception is written to the debug output and false is returned.
                // OutputData keeps its previous value for TcpipGeneral.
                Debug.WriteLine(ex);
                return false;
            }
            // True means the device acknowledged the request; it does not mean
            // OutputData.GetNetworkInf.TcpipGeneral was replaced.
            return true;
        }
        /// <summary>
        /// Same request, acknowledge and parse sequence as TcpipGeneral, for the Lpr area. A
        /// failure is written to the debug output and returns false.
        /// </summary>
        bool GetDeviceInfoDetail_Lpr(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            // Lpr pairs with the //Lpr search in GetResponseNode_Lpr. Changing one name without
            // the other leaves GetNetworkInf.Lpr unchanged while this method still returns true.
            request += "<RequestItem>Lpr</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_Lpr(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Requests the RawPort area, and an acknowledged reply goes to GetResponseNode_RawPort,
        /// which may replace OutputData.GetNetworkInf.RawPort. Returns false on a fault reply or on
        /// any exception caught here, and true otherwise; Execute folds this into its -1 or -7
        /// result.
        /// </summary>
        bool GetDeviceInfoDetail_RawPort(SoapInnerBase objInnerBase, ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            // The RequestItem text is the only value that sets this request apart from the other
            // seventeen; the operation name, the body layout and the AuthKey source are the same
            // for all of them.
            request += "<RequestItem>RawPort</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout = 0;
            int RetryCount = 0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // Parsing happens only after IsAck accepts the reply, so
                    // GetResponseNode_RawPort never receives a fault message.
                    GetResponseNode_RawPort(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Requests the Ipp area and passes an acknowledged reply to GetResponseNode_Ipp for
        /// OutputData.GetNetworkInf.Ipp. A fault reply or a caught exception returns false.
        /// </summary>
        bool GetDeviceInfoDetail_Ipp(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>Ipp</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                // Request returns the reply string before execution goes on, so Execute does not
                // move on to Ftpd until this call returns or throws; the eighteen requests run one
                // after another.
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_Ipp(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the Ftpd area and fills GetNetworkInf.Ftpd through GetResponseNode_Ftpd.
        /// FtpClient is a separate area with its own request and its own field.
        /// </summary>
        bool GetDeviceInfoDetail_Ftpd(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>Ftpd</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // Any exception that leaves GetResponseNode_Ftpd lands in the catch below. A
                    // reply that is not well-formed XML therefore makes this method return false
                    // even after IsAck accepted it.
                    GetResponseNode_Ftpd(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the FtpClient area, and GetResponseNode_FtpClient parses an acknowledged reply
        /// into GetNetworkInf.FtpClient. Returns false on a fault reply or a caught exception.
        /// </summary>
        bool GetDeviceInfoDetail_FtpClient(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            // The reply is later searched with //FtpClient, which does not match an element named
            // Ftpd, so the two FTP-named areas cannot be taken for each other.
            request += "<RequestItem>FtpClient</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_FtpClient(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Requests the Http area and, when the reply is acknowledged, hands it to
        /// GetResponseNode_Http for GetNetworkInf.Http. Returns false on a fault reply or a caught
        /// exception.
        /// </summary>
        bool GetDeviceInfoDetail_Http(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>Http</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // OutputData is passed on by ref, so the parser writes into the caller's own
                    // variable and the new Http value is visible to Execute's caller.
                    GetResponseNode_Http(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the MailSend area, and GetResponseNode_MailSend fills GetNetworkInf.MailSend
        /// from an acknowledged reply. Fault replies and caught exceptions return false.
        /// </summary>
        bool GetDeviceInfoDetail_MailSend(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>MailSend</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_MailSend(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    // The fault reaches the debug output only as ErrorDetails. The caller learns
                    // of it through m_Fault and the -7 from Execute.
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Requests the MailReceive area, which is kept apart from MailSend both in the request and
        /// in the field GetResponseNode_MailReceive fills. Returns false on a fault reply or a
        /// caught exception.
        /// </summary>
        bool GetDeviceInfoDetail_MailReceive(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>MailReceive</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                // Each area is a separate round trip; this is the ninth of the eighteen requests
                // that one Execute sends.
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_MailReceive(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the Slp area and, when the reply is acknowledged, has GetResponseNode_Slp fill
        /// GetNetworkInf.Slp. Returns false on a fault reply or a caught exception.
        /// </summary>
        bool GetDeviceInfoDetail_Slp(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>Slp</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_Slp(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    // GetFault reads the same reply text with the message namespace. This path
                    // leaves OutputData.GetNetworkInf.Slp as it was before the call.
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// LDAP情報を取得
        /// </summary>
        /// <param name="objInnerBase">アプリケーションで機能情報を使用するためのOpenAPI情報インスタンス</param>
        bool GetDeviceInfoDetail_Ldap(SoapInnerBase objInnerBase, ref cGetNetworkSettingOPData OutputData)
        {
            // Same sequence for the Ldap area.
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            // Ldap in RequestItem matches the //Ldap search in GetResponseNode_Ldap, which fills
            // GetNetworkInf.Ldap.
            request += "<RequestItem>Ldap</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // Even if GetResponseNode_Ldap finds no Ldap element, this method goes on to
                    // return true, because that case is caught inside the parser.
                    GetResponseNode_Ldap(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// OpenApi情報を取得
        /// </summary>
        /// <param name="objInnerBase">アプリケーションで機能情報を使用するためのOpenAPI情報インスタンス</param>
        bool GetDeviceInfoDetail_OpenApi(SoapInnerBase objInnerBase, ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            // The RequestItem is OpenApi and the reply element searched for is OpenApi, but the
            // parser maps it to cOpenAPIInf.
            request += "<RequestItem>OpenApi</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // An acknowledged reply fills GetNetworkInf.OpenApi. A fault reply or a caught
                    // exception returns false and leaves that field unchanged.
                    GetResponseNode_OpenApi(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the Filtering area, and GetResponseNode_Filtering fills GetNetworkInf.Filtering
        /// from an acknowledged reply. A fault reply or a caught exception returns false.
        /// </summary>
        bool GetDeviceInfoDetail_Filtering(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>Filtering</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // This is the thirteenth of the eighteen requests. A false result here does
                    // not stop the Ntp, NetWare, AppleTalk, WindowsNetwork and NetworkFax requests
                    // that follow.
                    GetResponseNode_Filtering(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the Ntp area, and GetResponseNode_Ntp parses an acknowledged reply into
        /// GetNetworkInf.Ntp. Returns false on a fault reply or a caught exception.
        /// </summary>
        bool GetDeviceInfoDetail_Ntp(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>Ntp</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                // The operation name is the same as for every other area; only the body's
                // RequestItem selects the Ntp settings.
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_Ntp(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the NetWare area and routes an acknowledged reply to GetResponseNode_NetWare
        /// for GetNetworkInf.NetWare. Returns false on a fault reply or a caught exception.
        /// </summary>
        bool GetDeviceInfoDetail_NetWare(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>NetWare</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // The parser searches //NetWare, and XPath names are case-sensitive, so a
                    // reply element spelled with different capitals would not be found.
                    GetResponseNode_NetWare(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Requests the AppleTalk area, and GetResponseNode_AppleTalk fills GetNetworkInf.AppleTalk
        /// from an acknowledged reply. Returns false on a fault reply or a caught exception.
        /// </summary>
        bool GetDeviceInfoDetail_AppleTalk(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>AppleTalk</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                // m_Response is replaced here whatever happens next, so the reply of any earlier
                // area that failed is no longer kept in it.
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_AppleTalk(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Requests the WindowsNetwork area, and GetResponseNode_WindowsNetwork fills
        /// GetNetworkInf.WindowsNetwork from an acknowledged reply. Returns false on a fault reply
        /// or a caught exception.
        /// </summary>
        bool GetDeviceInfoDetail_WindowsNetwork(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>WindowsNetwork</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    // If this reply lacks a WindowsNetwork element, the parser catches the
                    // resulting NullReferenceException and this method still reaches return true.
                    GetResponseNode_WindowsNetwork(m_Response, objInnerBase.m_MessageNamespace, ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests the NetworkFax area, the last of the eighteen, and GetResponseNode_NetworkFax
        /// fills GetNetworkInf.NetworkFax from an acknowledged reply.
        /// </summary>
        bool GetDeviceInfoDetail_NetworkFax(SoapInnerBase objInnerBase,ref cGetNetworkSettingOPData OutputData)
        {
            string response;
            string request;

            //要求メッセージを作成
            request = "<AppReqGetDeviceInfoDetail>";
            request += "<RequestItem>NetworkFax</RequestItem>";
            request += "<OperatorInfo>";
            request += "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>";
            request += "</OperatorInfo>";
            request += "</AppReqGetDeviceInfoDetail>";

            int Timeout=0;
            int RetryCount=0;

            try
            {
                response = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", Timeout, RetryCount, request);
                m_Response = response;
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace))
                {
                    GetResponseNode_NetworkFax(m_Response, objInnerBase.m_MessageNamespace,ref OutputData);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            // This is the last value folded into bOk, so on its own it can still turn a run whose
            // earlier results were all true into -7.
            return true;
        }
        /// <summary>
        /// Loads an acknowledged reply and replaces OutputData.GetNetworkInf.TcpipGeneral with the
        /// deserialized TcpipGeneral element. A reply that is not well-formed throws out of this
        /// method. A missing element or a deserialization error is logged here and leaves the field
        /// as it was.
        /// </summary>
        void GetResponseNode_TcpipGeneral(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            // With XmlResolver set to null, loading the reply does not fetch external DTDs or
            // entities that it references.
            tmpDoc.XmlResolver = null;

            // LoadXml throws XmlException on text that is not well-formed XML. That exception
            // leaves this method and is caught in GetDeviceInfoDetail_TcpipGeneral.
            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            // //TcpipGeneral finds the first element of that name at any depth, and only one that
            // is in no namespace. An element written as <m:TcpipGeneral> in MessageNamespace does
            // not match, so xmlNode becomes null and the OuterXml access below throws inside the
            // try.
            xmlNode = tmpDoc.SelectSingleNode("//TcpipGeneral");
            try
            {

                // A serializer for cTcpipGeneral is built on each call, and that type's XML
                // mapping decides which child elements become values.
                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cTcpipGeneral));

                // Only the matched element's own markup is read. Deserialize throws
                // InvalidOperationException when that markup does not fit the cTcpipGeneral
                // mapping, and the catch below logs it.
                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    // The whole object is replaced, not merged with the previous one. If
                    // GetNetworkInf is null, this assignment throws and the catch keeps OutputData
                    // unchanged.
                    OutputData.GetNetworkInf.TcpipGeneral = (cTcpipGeneral)obj;

                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so the caller cannot tell this outcome from success,
                // and GetDeviceInfoDetail_TcpipGeneral still returns true.
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Uses the same load, search and deserialize steps as the TcpipGeneral parser, here for
        /// the Lpr element and cLpr, and writes GetNetworkInf.Lpr.
        /// </summary>
        void GetResponseNode_Lpr(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            // If the reply holds more than one Lpr element, only the first in document order is
            // used.
            xmlNode = tmpDoc.SelectSingleNode("//Lpr");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cLpr));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.Lpr = (cLpr)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }

        /// <summary>
        /// Parses the RawPort element of an acknowledged reply into cRawPort and stores it in
        /// GetNetworkInf.RawPort. A LoadXml error propagates to GetDeviceInfoDetail_RawPort; later
        /// errors stay here.
        /// </summary>
        void GetResponseNode_RawPort(string xmlMessage, string MessageNamespace, ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//RawPort");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cRawPort));

                // A StringReader over the element's OuterXml gives the serializer a document whose
                // root is the RawPort element itself, not the reply's outer message.
                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.RawPort = (cRawPort)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the Ipp element of the reply into cIpp for GetNetworkInf.Ipp, with the same
        /// error handling as the other parsers.
        /// </summary>
        void GetResponseNode_Ipp(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//Ipp");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cIpp));

                // Example: a reply without any Ipp element makes xmlNode null, so xmlNode.OuterXml
                // throws NullReferenceException here; the catch logs it, and GetNetworkInf.Ipp
                // keeps its earlier value.
                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.Ipp = (cIpp)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the Ftpd element into cFtpd for GetNetworkInf.Ftpd.
        /// </summary>
        void GetResponseNode_Ftpd(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            // //Ftpd matches only an element named exactly Ftpd, so a FtpClient element elsewhere
            // in the reply is never taken for it.
            xmlNode = tmpDoc.SelectSingleNode("//Ftpd");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cFtpd));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.Ftpd = (cFtpd)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the OpenApi element into cOpenAPIInf, the one parser whose type name does
        /// not follow the element name, and stores the result in GetNetworkInf.OpenApi.
        /// </summary>
        void GetResponseNode_OpenApi(string xmlMessage, string MessageNamespace, ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//OpenApi");
            try
            {

                // The serializer reads a document whose root is OpenApi. Unless the cOpenAPIInf
                // mapping accepts that root name, Deserialize throws and GetNetworkInf.OpenApi
                // stays unchanged.
                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cOpenAPIInf));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.OpenApi = (cOpenAPIInf)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }

        }
        /// <summary>
        /// Deserializes the Filtering element into cFiltering and stores it in
        /// GetNetworkInf.Filtering. Errors after loading are only logged.
        /// </summary>
        void GetResponseNode_Filtering(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//Filtering");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cFiltering));

                // The cast below cannot fail for a non-null result, because a serializer built for
                // cFiltering returns that type.
                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.Filtering = (cFiltering)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }

        }
        /// <summary>
        /// Deserializes the FtpClient element into cFtpClient for GetNetworkInf.FtpClient.
        /// </summary>
        void GetResponseNode_FtpClient(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            // Each parser loads its own XmlDocument from the full reply, so the eighteen areas
            // share no parsed state.
            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//FtpClient");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cFtpClient));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.FtpClient = (cFtpClient)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }

        /// <summary>
        /// Deserializes the Http element into cHttp and stores it in GetNetworkInf.Http.
        /// </summary>
        void GetResponseNode_Http(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//Http");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cHttp));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    // Reached only when Deserialize returned non-null. A null result leaves
                    // GetNetworkInf.Http unchanged without any debug output.
                    OutputData.GetNetworkInf.Http = (cHttp)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the MailSend element into cMailSend for GetNetworkInf.MailSend.
        /// </summary>
        void GetResponseNode_MailSend(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            // A reply that carries both MailSend and MailReceive elements is handled, because
            // //MailSend takes only the first MailSend element.
            xmlNode = tmpDoc.SelectSingleNode("//MailSend");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cMailSend));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.MailSend = (cMailSend)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the MailReceive element into cMailReceive for GetNetworkInf.MailReceive.
        /// </summary>
        void GetResponseNode_MailReceive(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//MailReceive");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cMailReceive));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    // Replaces any MailReceive object the caller had. Members absent from the
                    // reply keep the values a new cMailReceive gets on construction.
                    OutputData.GetNetworkInf.MailReceive = (cMailReceive)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the Slp element into cSlp for GetNetworkInf.Slp.
        /// </summary>
        void GetResponseNode_Slp(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            // An Slp element placed in a default namespace declared by the reply does not match
            // this unprefixed XPath, and it leaves GetNetworkInf.Slp unchanged.
            xmlNode = tmpDoc.SelectSingleNode("//Slp");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cSlp));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.Slp = (cSlp)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the Ldap element into cLdap for GetNetworkInf.Ldap.
        /// </summary>
        void GetResponseNode_Ldap(string xmlMessage, string MessageNamespace, ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//Ldap");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cLdap));

                // If the Ldap element has content that the cLdap mapping rejects, Deserialize
                // throws InvalidOperationException, and the catch logs it before the assignment is
                // reached.
                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    OutputData.GetNetworkInf.Ldap = (cLdap)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }

        /// <summary>
        /// Deserializes the Ntp element into cNtp for GetNetworkInf.Ntp.
        /// </summary>
        void GetResponseNode_Ntp(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//Ntp");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cNtp));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));
                if (obj != null)
                {
                    // The assignment goes through OutputData, passed by ref from Execute, so the
                    // caller's variable receives the new Ntp value.
                    OutputData.GetNetworkInf.Ntp = (cNtp)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the NetWare element into cNetWare for GetNetworkInf.NetWare.
        /// </summary>
        void GetResponseNode_NetWare(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//NetWare");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cNetWare));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));

                // The null check guards only the assignment; any exception from Deserialize has
                // already been routed to the catch.
                if (obj != null)
                {
                    OutputData.GetNetworkInf.NetWare = (cNetWare)obj;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the AppleTalk element into cAppleTalk for GetNetworkInf.AppleTalk.
        /// </summary>
        void GetResponseNode_AppleTalk(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            // LoadXml above runs before this try, so only problems from this search onward are
            // logged here.
            xmlNode = tmpDoc.SelectSingleNode("//AppleTalk");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cAppleTalk));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));

                if (obj != null)
                {
                    OutputData.GetNetworkInf.AppleTalk = (cAppleTalk)obj;

                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }
        /// <summary>
        /// Deserializes the WindowsNetwork element into cWindowsNetwork for
        /// GetNetworkInf.WindowsNetwork.
        /// </summary>
        void GetResponseNode_WindowsNetwork(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//WindowsNetwork");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cWindowsNetwork));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));

                if (obj != null)
                {
                    OutputData.GetNetworkInf.WindowsNetwork = (cWindowsNetwork)obj;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }

        /// <summary>
        /// Deserializes the NetworkFax element into cNetworkFax for GetNetworkInf.NetworkFax, using
        /// the same steps and error handling as the other parsers.
        /// </summary>
        void GetResponseNode_NetworkFax(string xmlMessage, string MessageNamespace,ref cGetNetworkSettingOPData OutputData)
        {

            XmlDocument tmpDoc = new XmlDocument();
            tmpDoc.XmlResolver = null;

            // LoadXml throws XmlException on text that is not well-formed. Because this call is
            // outside the try, GetDeviceInfoDetail_NetworkFax catches the exception and returns
            // false.
            tmpDoc.LoadXml(xmlMessage);

            XmlNode xmlNode;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(tmpDoc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            xmlNode = tmpDoc.SelectSingleNode("//NetworkFax");
            try
            {

                System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(
                    typeof(cNetworkFax));

                object obj = serializer.Deserialize(new System.IO.StringReader(xmlNode.OuterXml));

                if (obj != null)
                {
                    // After this assignment Execute has no further area to fetch. OutputData then
                    // holds each area that parsed in this run and keeps earlier values for the
                    // rest.
                    OutputData.GetNetworkInf.NetworkFax = (cNetworkFax)obj;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                xmlNode = null;
            }


        }

    }


}
