/*
 * Fetches three parts of a device's controller information through separate
 * AppReqGetDeviceInfoDetail requests and writes them into one shared output structure. Execute
 * calls the System, ReportPrintList and PdlInfoList request methods in turn. Each method builds
 * its message from the session auth key and sends it through the requester held by SoapInnerBase.
 * On an acknowledged reply it passes the text to its own GetResponseNode parser, which writes only
 * its own list inside OutputData.ControllerInfList. A failed step therefore leaves the other lists
 * as earlier steps or the caller left them. m_Response is replaced by each reply and m_Fault by
 * each fault, so after Execute they reflect the latest step that set them.
 */
using System;
using System.Xml.XPath;
using System.Xml;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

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


namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// コントローラ情報取得プロジェクトサブクラス
    /// </summary>
    public class Get_ControllerInf
    {
        /// <summary>
        /// Raw reply of the most recent request. Each of Execute's three steps replaces it, so
        /// after a full run it holds the PdlInfoList reply, unless that request threw before
        /// returning.
        /// </summary>
        public string m_Response;

        /// <summary>
        /// Set only when a reply is not an acknowledgement and never cleared here, so after a
        /// successful call it may still hold a fault from an earlier step or an earlier call.
        /// </summary>
        public Data.CFault m_Fault;

        #region Public Methods

        /// <summary>
        /// コントローラ情報取得要求
        /// </summary>
        /// <param name="OutputData">出力用構造体</param>
        /// <returns></returns>
        public Int32 Execute(SoapInnerBase objInnerBase, ref Outer.Struct.cGetControllerInfOPData OutputData)
        {
            // The three requests run in this fixed order, each catching its own errors, so one
            // failing does not stop the others. The first failing request's code is returned.
            try
            {
                int ret = GetDeviceInfoDetail_System(objInnerBase, ref OutputData);
                int next = GetDeviceInfoDetail_ReportPrintList(objInnerBase, ref OutputData);
                // Example: System returns RET_NG_FAULT and ReportPrintList returns RET_OK; ret
                // stays RET_NG_FAULT because only an RET_OK value in ret is replaced by the next
                // step's code.
                if (ret == Inner.Data.Enum.RET_OK) ret = next;
                next = GetDeviceInfoDetail_PdlInfoList(objInnerBase, ref OutputData);
                if (ret == Inner.Data.Enum.RET_OK) ret = next;

                return ret;
            }
            catch (System.Exception e)    // 想定外の例外発生
            {
                // Reached only by exceptions thrown outside the step methods' own try blocks, such
                // as a null objInnerBase, which each step reads before its try; the remaining
                // steps then do not run.
                System.Diagnostics.Debug.WriteLine(e);
                return Inner.Data.Enum.RET_NG_EXCEPT;
            }
        }
        #endregion

        /// <summary>
        /// コントローラ情報取得要求
        /// </summary>
        /// <param name="objInnerBase">イニシャライザ</param>
        /// <param name="OutputData">出力用構造体</param>
        private int GetDeviceInfoDetail_System(SoapInnerBase objInnerBase,
                 ref Outer.Struct.cGetControllerInfOPData OutputData)
        {
            // objInnerBase is dereferenced here, outside the try below, so a null argument throws
            // to Execute rather than becoming a return code from this step.
            string strAuthKey = objInnerBase.m_AuthKey;
            string strCommand = "AppReqGetDeviceInfoDetail";
            // The RequestItem text is the only part of the message that differs between the three
            // steps; string.Format places the auth key text between the AuthKey tags as it is.
            string strMessage = "<AppReqGetDeviceInfoDetail><RequestItem>System</RequestItem><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo></AppReqGetDeviceInfoDetail>";
            string xml;
            string send = string.Format(strMessage, strAuthKey);
            // Zero is passed for both retry arguments to Request; their effect is decided by the
            // requester in m_Req.
            int intRetry = 0;
            int intRetryInterval = 0;
            try
            {
                xml = objInnerBase.m_Req.Request(strCommand, intRetry, intRetryInterval, send);
                // Stored before the acknowledgement check, so the reply stays available to the
                // caller even on a fault, and the parser below reads this field.
                this.m_Response = xml;
                
                // On a fault, this part of OutputData keeps its prior contents, m_Fault records
                // the failure and RET_NG_FAULT is returned.
                if (CMessageUtility.IsAck(xml, objInnerBase.m_MessageNamespace))
                {
                    if (!GetResponseNode_System(
                                    m_Response,
                                    ref OutputData))
                    {
                        // A false parser result is reported as RET_NG_EXCEPT, the same code as an
                        // exception from Request, so the code alone does not tell the two apart.
                        return Inner.Data.Enum.RET_NG_EXCEPT;
                    }
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(xml, objInnerBase.m_MessageNamespace);
                    // Any exception while reading these fault members lands in the catch below,
                    // turning the result into RET_NG_EXCEPT with m_Fault already set.
                    System.Diagnostics.Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return Inner.Data.Enum.RET_NG_FAULT;
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                return Inner.Data.Enum.RET_NG_EXCEPT;
            }
            // Reached both for a parsed reply and for an acknowledged reply with no
            // ControllerInfoList, since the parser returns true in that case.
            return Inner.Data.Enum.RET_OK;
        }

        /// <summary>
        /// レポート印刷一覧取得要求
        /// </summary>
        /// <param name="objInnerBase">イニシャライザ</param>
        /// <param name="OutputData">出力用構造体</param>
        private int GetDeviceInfoDetail_ReportPrintList(SoapInnerBase objInnerBase,
                 ref Outer.Struct.cGetControllerInfOPData OutputData)
        {
            string strAuthKey = objInnerBase.m_AuthKey;
            string strCommand = "AppReqGetDeviceInfoDetail";
            // Same acknowledge-or-fault handling as the System step; only the RequestItem and the
            // parser differ.
            string strMessage = "<AppReqGetDeviceInfoDetail><RequestItem>ReportPrintList</RequestItem><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo></AppReqGetDeviceInfoDetail>";
            string xml;
            string send = string.Format(strMessage, strAuthKey);
            int intRetry = 0;
            int intRetryInterval = 0;
            try
            {
                xml = objInnerBase.m_Req.Request(strCommand, intRetry, intRetryInterval, send);
                this.m_Response = xml;

                if (CMessageUtility.IsAck(xml, objInnerBase.m_MessageNamespace))
                {
                    if (!GetResponseNode_ReportPrintList(
                                    m_Response,
                                    ref OutputData))
                    {
                        return Inner.Data.Enum.RET_NG_EXCEPT;
                    }
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(xml, objInnerBase.m_MessageNamespace);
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
        /// PDL情報一覧取得要求
        /// </summary>
        /// <param name="objInnerBase">イニシャライザ</param>
        /// <param name="OutputData">出力用構造体</param>
        private int GetDeviceInfoDetail_PdlInfoList(SoapInnerBase objInnerBase,
                 ref Outer.Struct.cGetControllerInfOPData OutputData)
        {
            string strAuthKey = objInnerBase.m_AuthKey;
            string strCommand = "AppReqGetDeviceInfoDetail";
            string strMessage = "<AppReqGetDeviceInfoDetail><RequestItem>PdlInfoList</RequestItem><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo></AppReqGetDeviceInfoDetail>";
            string xml;
            string send = string.Format(strMessage, strAuthKey);
            int intRetry = 0;
            int intRetryInterval = 0;
            try
            {
                xml = objInnerBase.m_Req.Request(strCommand, intRetry, intRetryInterval, send);
                this.m_Response = xml;

                if (CMessageUtility.IsAck(xml, objInnerBase.m_MessageNamespace))
                {
                    // Last step of Execute, so a parse failure here cannot be masked by a later
                    // step's code.
                    if (!GetResponseNode_PdlInfoList(
                                    m_Response,
                                    ref OutputData))
                    {
                        return Inner.Data.Enum.RET_NG_EXCEPT;
                    }
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(xml, objInnerBase.m_MessageNamespace);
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
        /// コントローラ情報内容解析(System)
        /// </summary>
        /// <param name="xmlMessage">レスポンス解析内容</param>
        /// <param name="OutputData">出力用構造体</param>
        private bool GetResponseNode_System(string xmlMessage, ref Outer.Struct.cGetControllerInfOPData OutputData)
        {
            XmlDocument XmlDoc = new XmlDocument();
            // A parse failure here is outside the try block, so it reaches the caller's catch,
            // which returns RET_NG_EXCEPT.
            XmlDoc.LoadXml(xmlMessage);

            XmlNode node;
            try
            {
                // A reply without ControllerInfoList is accepted as success and leaves
                // ControllerDetailList untouched.
                node = XmlDoc.SelectSingleNode("//ControllerInfoList");
                if (node != null)
                {
                    // ArraySize is parsed as Int16. A missing element makes Value throw
                    // NullReferenceException, text such as "abc" gives FormatException, and
                    // "40000" gives OverflowException; the catch turns each into false.
                    OutputData.ControllerInfList.ControllerDetailList.ArraySize = Int16.Parse(XmlDoc.SelectSingleNode("//ControllerInfoList/ArraySize/text()").Value);
                    // Example: ArraySize 3 gives indices 0 to 2, and a fourth ControllerInfo
                    // element would throw IndexOutOfRangeException; the catch then returns false.
                    OutputData.ControllerInfList.ControllerDetailList.ControllerInfo = new cControllerInf[OutputData.ControllerInfList.ControllerDetailList.ArraySize];
                    // The element list is gathered separately from ArraySize. If there are fewer
                    // ControllerInfo elements than ArraySize, the trailing array entries keep
                    // their default value.
                    XmlNodeList nodes = XmlDoc.SelectNodes("//ControllerInfoList/ControllerInfo");

                    int nodeIndex = 0;
                    foreach (XmlNode childNode in nodes)
                    {
                        // The path starts with //, so it searches the whole document rather than
                        // childNode; the nodeIndex-th Type text in document order is used for this
                        // element. If an element lacks Type text, the list is shorter, Item
                        // returns null for the last indices, and reading Value throws, which gives
                        // false.
                        string type = childNode.SelectNodes("//ControllerInfoList/ControllerInfo/Type/text()").Item(nodeIndex).Value;
                        // The string switch matches exactly, so "Printer" maps to
                        // eControllerType.Printer, while "printer" or any unknown text maps to
                        // ENUM_ERROR.
                        switch (type)
                        {
                            case "Fax":
                                OutputData.ControllerInfList.ControllerDetailList.ControllerInfo[nodeIndex].Type = eControllerType.Fax;
                                break;
                            case "Other":
                                OutputData.ControllerInfList.ControllerDetailList.ControllerInfo[nodeIndex].Type = eControllerType.Other;
                                break;
                            case "Printer":
                                OutputData.ControllerInfList.ControllerDetailList.ControllerInfo[nodeIndex].Type = eControllerType.Printer;
                                break;
                            case "Scanner":
                                OutputData.ControllerInfList.ControllerDetailList.ControllerInfo[nodeIndex].Type = eControllerType.Scanner;
                                break;
                            default:
                                OutputData.ControllerInfList.ControllerDetailList.ControllerInfo[nodeIndex].Type = eControllerType.ENUM_ERROR;
                                break;
                        }
                        // Name and Version use the same document-wide lookup by position, so
                        // element 0 takes the first Name text and the first Version text in the
                        // reply.
                        OutputData.ControllerInfList.ControllerDetailList.ControllerInfo[nodeIndex].Name = childNode.SelectNodes("//ControllerInfoList/ControllerInfo/Name/text()").Item(nodeIndex).Value;
                        OutputData.ControllerInfList.ControllerDetailList.ControllerInfo[nodeIndex].Version = childNode.SelectNodes("//ControllerInfoList/ControllerInfo/Version/text()").Item(nodeIndex).Value;
                        ++nodeIndex;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                node = null;
                // The newly allocated array and any entries written before the exception stay in
                // OutputData, and Execute still goes on to the next step.
                return false;
            }
            return true;
        }

        /// <summary>
        /// コントローラ情報内容解析(ReportPrintList)
        /// </summary>
        /// <param name="xmlMessage">レスポンス解析内容</param>
        /// <param name="OutputData">出力用構造体</param>
        private bool GetResponseNode_ReportPrintList(string xmlMessage, ref Outer.Struct.cGetControllerInfOPData OutputData)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.LoadXml(xmlMessage);

            XmlNode node;
            try
            {
                // An absent list returns true with ReportPrintList unchanged.
                node = XmlDoc.SelectSingleNode("//ReportPrintList");
                if (node != null)
                {
                    // Same Int16 parsing rules and exceptions as the System parser.
                    OutputData.ControllerInfList.ReportPrintList.ArraySize = Int16.Parse(XmlDoc.SelectSingleNode("//ReportPrintList/ArraySize/text()").Value);
                    OutputData.ControllerInfList.ReportPrintList.ReportPrint = new eReportPrint[OutputData.ControllerInfList.ReportPrintList.ArraySize];
                    XmlNodeList nodes = XmlDoc.SelectNodes("//ReportPrintList/ReportPrint");

                    int nodeIndex = 0;
                    foreach (XmlNode childNode in nodes)
                    {
                        // Reads the text directly under each ReportPrint, again by document-wide
                        // position. Example: ArraySize 2 with texts "DemoPage" and "Summary" gives
                        // ReportPrint_DemoPage, ENUM_ERROR_REPORTPRINT.
                        switch (XmlDoc.SelectNodes("//ReportPrintList/ReportPrint/text()").Item(nodeIndex).Value)
                        {
                            case "Configuration":
                                OutputData.ControllerInfList.ReportPrintList.ReportPrint[nodeIndex] = eReportPrint.ReportPrint_Configuration;
                                break;
                            case "DemoPage":
                                OutputData.ControllerInfList.ReportPrintList.ReportPrint[nodeIndex] = eReportPrint.ReportPrint_DemoPage;
                                break;
                            // Case differs between "PCLDemoPage" and "PclFontList"; each is
                            // matched exactly as written.
                            case "PCLDemoPage":
                                OutputData.ControllerInfList.ReportPrintList.ReportPrint[nodeIndex] = eReportPrint.ReportPrint_PCLDemoPage;
                                break;
                            case "PclFontList":
                                OutputData.ControllerInfList.ReportPrintList.ReportPrint[nodeIndex] = eReportPrint.ReportPrint_PclFontList;
                                break;
                            case "PSDemoPage":
                                OutputData.ControllerInfList.ReportPrintList.ReportPrint[nodeIndex] = eReportPrint.ReportPrint_PSDemoPage;
                                break;
                            case "PsFontList":
                                OutputData.ControllerInfList.ReportPrintList.ReportPrint[nodeIndex] = eReportPrint.ReportPrint_PsFontList;
                                break;
                            default:
                                OutputData.ControllerInfList.ReportPrintList.ReportPrint[nodeIndex] = eReportPrint.ENUM_ERROR_REPORTPRINT;
                                break;
                        }
                        ++nodeIndex;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                node = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// コントローラ情報内容解析(PdlInfoList)
        /// </summary>
        /// <param name="xmlMessage">レスポンス解析内容</param>
        /// <param name="OutputData">出力用構造体</param>
        private bool GetResponseNode_PdlInfoList(string xmlMessage, ref Outer.Struct.cGetControllerInfOPData OutputData)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.LoadXml(xmlMessage);

            XmlNode node;
            try
            {
                node = XmlDoc.SelectSingleNode("//PdlInfoList");
                if (node != null)
                {
                    // Same ArraySize handling; ArraySize 0 with no PdlInfo elements leaves an
                    // empty array and returns true.
                    OutputData.ControllerInfList.PdlInfoList.ArraySize = Int16.Parse(XmlDoc.SelectSingleNode("//PdlInfoList/ArraySize/text()").Value);
                    OutputData.ControllerInfList.PdlInfoList.PdlInfo = new cPdlInfo[OutputData.ControllerInfList.PdlInfoList.ArraySize];
                    XmlNodeList nodes = XmlDoc.SelectNodes("//PdlInfoList/PdlInfo");

                    int nodeIndex = 0;
                    foreach (XmlNode childNode in nodes)
                    {
                        // PdlType, Version and ControllerInfo are each taken from a document-wide
                        // list by position. If any of them is missing on some element, that list
                        // is shorter and the loop can end with an exception and false.
                        string strPdlType = childNode.SelectNodes("//PdlInfoList/PdlInfo/PdlType/text()").Item(nodeIndex).Value;
                        // Matching is exact, and "lpds" is lowercase here, so "Lpds" maps to
                        // ENUM_ERROR_PDLTYPE.
                        switch (strPdlType)
                        {
                            case "Auto":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Auto;
                                break;
                            case "Escp":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Escp;
                                break;
                            case "Gdi":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Gdi;
                                break;
                            case "Installed":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Installed;
                                break;
                            case "Kcpdl":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Kcpdl;
                                break;
                            case "LinePrinter":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_LinePrinter;
                                break;
                            case "lpds":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_lpds;
                                break;
                            case "Pcl":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Pcl;
                                break;
                            case "PclXl":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_PclXl;
                                break;
                            case "Pdf":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Pdf;
                                break;
                            case "Ppml":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Ppml;
                                break;
                            case "Ps":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Ps;
                                break;
                            case "Tiff":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.PdlTyoe_Tiff;
                                break;
                            default:
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].PdlType = ePdlType.ENUM_ERROR_PDLTYPE;
                                break;
                        }

                        // Version is copied as raw text without any check on its form.
                        OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].Version = childNode.SelectNodes("//PdlInfoList/PdlInfo/Version/text()").Item(nodeIndex).Value;

                        string strControllerInfo = childNode.SelectNodes("//PdlInfoList/PdlInfo/ControllerInfo/text()").Item(nodeIndex).Value;
                        // Only "Emperor" and "Peerless" are recognised; any other ControllerInfo
                        // text becomes ENUM_ERROR_CONTROLLERINFO.
                        switch (strControllerInfo)
                        {
                            case "Emperor":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].ControllerInfo = eControllerInfo.ControllerInfo_Emperor;
                                break;
                            case "Peerless":
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].ControllerInfo = eControllerInfo.ControllerInfo_Peerless;
                                break;
                            default:
                                OutputData.ControllerInfList.PdlInfoList.PdlInfo[nodeIndex].ControllerInfo = eControllerInfo.ENUM_ERROR_CONTROLLERINFO;
                                break;
                        }
                        ++nodeIndex;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                node = null;
                return false;
            }
            // Entries written before an exception stay in OutputData even though false is
            // returned, so a partly filled PdlInfo array can reach the caller.
            return true;
        }


    }
}
