/*
 * Requests the device's current status with one AppReqGetDeviceStatus2 call and copies the reply
 * into OutData.DeviceStatus. Execute builds the message from the session auth key, logs the
 * request and reply through SoapInnerBase, and on an acknowledgement hands the reply to
 * GetResponseToObject; otherwise it stores the fault in m_Fault. The parser fills five groups:
 * printer, scanner, system, power and temporary rescue. Each group is filled only when its element
 * is found, with text converted by CMessageUtility node readers and CEnumConverter. Results come
 * back as RET_OK, RET_NG_FAULT or RET_NG_EXCEPT.
 */
using System;
using System.Xml.XPath;
using System.Xml;

using CMessageUtility = DRADEVIO.OpenApiSDKv3.Inner.CMessageUtility;
using CEnumConverter = DRADEVIO.OpenApiSDKv3.Inner.CEnumConverter;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// 複合機本体デバイスステータスを取得するプロジェクトサブクラス
    /// </summary>
    public class Get_DeviceStatus
    {
        /// <summary>
        /// Command name passed to Request; it matches the root element of MESSAGE.
        /// </summary>
        private const string COMMAND = "AppReqGetDeviceStatus2";
        /// <summary>
        /// The single placeholder {0} takes the auth key, inserted as it is.
        /// </summary>
        private const string MESSAGE =
            @"<AppReqGetDeviceStatus2>"
            + @"<OperatorInfo>"
            + @"<AuthKey>{0}</AuthKey>"
            + @"</OperatorInfo>"
            + @"</AppReqGetDeviceStatus2>";

        /// <summary>
        /// Raw text of the last reply, set before it is checked, so it is kept after a fault or a
        /// parse failure.
        /// </summary>
        public string m_Response;

        /// <summary>
        /// Written only on a non-acknowledged reply and not reset on success.
        /// </summary>
        public Data.CFault m_Fault;

        #region Public Methods

        /// <summary>
        /// 複合機本体デバイスステータス取得要求
        /// </summary>
        /// <param name="OutData">出力用構造体</param>
        /// <returns></returns>
        public Int32 Execute(SoapInnerBase objInnerBase, ref Outer.Struct.cGetDeviceStatusOPData OutData)
        {
            // objInnerBase is read below while formatting the message, outside the try, so a null
            // argument throws out of Execute instead of returning a code.
            string strResponse;
            // メッセージ送信データ作成(変更対象データ作成)          
            string strSendMessage = string.Format(MESSAGE, objInnerBase.m_AuthKey);
            // Zero is passed for both retry arguments to Request; their effect is decided by
            // m_Req.
            Int32 iReti = 0;
            Int32 iRetryTImer = 0;

            // ログ出力(要求開始)
            SoapInnerBase.xmllog("AppReqGetDeviceStatus2 Request", strSendMessage);

            try
            {
                // リクエスト実行
                strResponse =
                    objInnerBase.m_Req.Request(
                                 COMMAND,
                                 iReti,
                                 iRetryTImer,
                                 strSendMessage);
                // Stored before the acknowledgement check, so callers can inspect the reply
                // whatever the outcome.
                this.m_Response = strResponse;
                // ログ出力(要求終了、Response)
                SoapInnerBase.xmllog("AppReqGetDeviceStatus2 Response", strResponse);

                // ACKエラーチェック
                if (CMessageUtility.IsAck(strResponse, objInnerBase.m_MessageNamespace))
                {
                    // A parse failure returns RET_NG_EXCEPT, as an exception would.
                    if (!GetResponseToObject(strResponse,
                                        objInnerBase.m_MessageNamespace,
                                        ref OutData))
                    {
                        // Logged with the same false flag as a fault; only the return code tells a
                        // parse failure from a fault.
                        SoapInnerBase.log("Get_DeviceStatus", false);
                        return Inner.Data.Enum.RET_NG_EXCEPT;
                    }
                    // ログ出力(要求終了、成功)
                    SoapInnerBase.log("Get_DeviceStatus", true);
                }
                else     // Fault
                {
                    // ログ出力(要求終了、失敗)
                    m_Fault = CMessageUtility.GetFault(strResponse, objInnerBase.m_MessageNamespace);
                    // Unlike the controller-information requests, the fault's error details are
                    // not written to debug output here; only m_Fault and the log record the
                    // failure.
                    SoapInnerBase.log("Get_DeviceStatus", false);
                    return Inner.Data.Enum.RET_NG_FAULT;
                }
                return Inner.Data.Enum.RET_OK;
            }
            catch (System.Exception e)
            {
                // Catches exceptions from Request, IsAck, GetFault or the logging calls inside the
                // try.
                System.Diagnostics.Debug.WriteLine(e);
                return Inner.Data.Enum.RET_NG_EXCEPT;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Xmlメッセージ結果を構造体に設定
        /// </summary>
        /// <param name="xmlMessage">Xml文字列</param>
        /// <param name="MessageNamespace">MessageNamespace</param>
        /// <param name="OutData">情報取得する構造体</param>
        /// <returns></returns>
        private bool GetResponseToObject(string xmlMessage, string MessageNamespace,
                                            ref Outer.Struct.cGetDeviceStatusOPData OutData)
        {
            // Stays false unless every step in the try completes, so any exception gives false.
            bool bRet = false;
            // SOAPレスポンスメッセージ取得
            XmlDocument XmlDoc = new XmlDocument();
            try
            {
                // Parsing happens inside the try, so malformed XML yields false rather than an
                // exception reaching Execute.
                XmlDoc.LoadXml(xmlMessage);
                // 名前空間
                XmlNamespaceManager xmlns = new XmlNamespaceManager(XmlDoc.NameTable);
                // xmlns is passed to every query and node reader below.
                xmlns.AddNamespace("m", MessageNamespace);

                // PrinterStatus
                XmlNode  tempNode = XmlDoc.SelectSingleNode( "//PrinterStatus", xmlns );
                // Each group is filled only when its element is found anywhere in the reply; a
                // missing group keeps whatever OutData already held. The nested paths are resolved
                // by CMessageUtility's node helpers.
                if (tempNode != null){
                // Detail and Status are read as strings and converted to enums by CEnumConverter;
                // ErrorCode is read as an integer.
                OutData.DeviceStatus.PrinterStatus.Detail
                            = CEnumConverter.StrToComDeviceStatusDetail(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/PrinterStatus/Detail"));
                OutData.DeviceStatus.PrinterStatus.State
                            = CEnumConverter.StrToDevicePrinterStatus(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/PrinterStatus/Status"));
                OutData.DeviceStatus.PrinterStatus.ErrorCode
                            = CMessageUtility.GetNodeInt(XmlDoc, xmlns, "/PrinterStatus/ErrorCode");
                }
                // ScannerStatus
                tempNode = XmlDoc.SelectSingleNode("//ScannerStatus", xmlns);
                if (tempNode != null)
                {
                    OutData.DeviceStatus.ScannerStatus.Detail
                                = CEnumConverter.StrToComDeviceStatusDetail(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/ScannerStatus/Detail"));
                    OutData.DeviceStatus.ScannerStatus.State
                                = CEnumConverter.StrToDeviceScannerStatus(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/ScannerStatus/Status"));
                    OutData.DeviceStatus.ScannerStatus.ErrorCode
                                = CMessageUtility.GetNodeInt(XmlDoc, xmlns, "/ScannerStatus/ErrorCode");
                }
                // SystemStatus flags are read as booleans by GetNodeBool; its handling of a
                // missing or unexpected value is defined in that helper.
                tempNode = XmlDoc.SelectSingleNode("//SystemStatus", xmlns);
                if (tempNode != null)
                {
                    // SystemStatus
                    OutData.DeviceStatus.SystemStatus.AdminMode
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/SystemStatus/AdminMode");
                    OutData.DeviceStatus.SystemStatus.DeviceLock
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/SystemStatus/DeviceLock");
                    OutData.DeviceStatus.SystemStatus.Interrupt
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/SystemStatus/Interrupt");
                    OutData.DeviceStatus.SystemStatus.ProgramUpdate
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/SystemStatus/ProgramUpdate");
                    OutData.DeviceStatus.SystemStatus.ServiceMode
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/SystemStatus/ServiceMode");
                    OutData.DeviceStatus.SystemStatus.TwainLock
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/SystemStatus/TwainLock");
                }
                // PowerStatus uses the same boolean reader for its three flags.
                tempNode = XmlDoc.SelectSingleNode("//PowerStatus", xmlns);
                if (tempNode != null)
                {
                    // PowerStatus
                    OutData.DeviceStatus.PowerStatus.LowPower
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/PowerStatus/LowPower");
                    OutData.DeviceStatus.PowerStatus.SubPower
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/PowerStatus/SubPower");
                    OutData.DeviceStatus.PowerStatus.Sleep
                                = CMessageUtility.GetNodeBool(XmlDoc, xmlns, "/PowerStatus/Sleep");
                }
                tempNode = XmlDoc.SelectSingleNode("//TemporaryRescue", xmlns);
                if (tempNode != null)
                {
                        // TemporaryRescue
                    OutData.DeviceStatus.TemporaryRescue.Tray1
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Tray1"));
                    OutData.DeviceStatus.TemporaryRescue.Tray2
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Tray2"));
                    OutData.DeviceStatus.TemporaryRescue.Tray3
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Tray3"));
                    OutData.DeviceStatus.TemporaryRescue.Tray4
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Tray4"));
                    OutData.DeviceStatus.TemporaryRescue.Lct
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Lct"));
                    OutData.DeviceStatus.TemporaryRescue.IrEdh
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/IrEdh"));
                    OutData.DeviceStatus.TemporaryRescue.ManualTray
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/ManualTray"));
                    OutData.DeviceStatus.TemporaryRescue.YMCUnit
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/YMCUnit"));
                    OutData.DeviceStatus.TemporaryRescue.Adf
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Adf"));
                    OutData.DeviceStatus.TemporaryRescue.Hdd
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Hdd"));
                    OutData.DeviceStatus.TemporaryRescue.PaperInputTray
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/PaperInputTray"));
                    OutData.DeviceStatus.TemporaryRescue.Punch
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Punch"));
                    OutData.DeviceStatus.TemporaryRescue.PZFolder
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/PZFolder"));
                    OutData.DeviceStatus.TemporaryRescue.Folder
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Folder"));
                    OutData.DeviceStatus.TemporaryRescue.Fax
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Fax"));
                    OutData.DeviceStatus.TemporaryRescue.Network
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Network"));
                    OutData.DeviceStatus.TemporaryRescue.Parallel
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Parallel"));
                    OutData.DeviceStatus.TemporaryRescue.Usb
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Usb"));
                    OutData.DeviceStatus.TemporaryRescue.Staple
                                = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeStr(XmlDoc, xmlns, "/TemporaryRescue/Staple"));
                }
                // Reached only when no read or conversion threw; groups absent from the reply do
                // not affect the result.
                bRet = true;
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                bRet = false;
            }
            return bRet;
        }
        #endregion
    }
}
