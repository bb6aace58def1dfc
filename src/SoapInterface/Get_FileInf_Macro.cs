/*
 * Asks the device, over the request channel held by SoapInnerBase, for the macro documents of one
 * page description language, PCL or PS, and fills the caller's output structure from the reply.
 * Execute picks the PDL path. Each path formats an AppReqGetFileInfo XML query with the session's
 * AuthKey and the requested offset range, sends it, and on an acknowledged reply hands the raw
 * text to its parser. The parsers fill FileInf.FileInfo entry by entry from each DownloadMacro
 * element. The last reply and any fault are kept in the public fields m_Response and m_Fault.
 */
using System;
using System.Diagnostics;
using System.Xml;
//-----------------
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;


namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface {
    /// <summary>
    /// マクロ文書の文書名を返す
    /// </summary>
    /// <remarks>
    /// OpenAPI関数
    /// </remarks>
    public class Get_FileInf_Macro {
        /// <summary>
        /// Raw text of the most recent reply. It is stored before the ack check, so after a fault
        /// it holds the fault reply.
        /// </summary>
        public string m_Response;
        /// <summary>
        /// Set only when a reply is not an ack, so a later successful call leaves the earlier fault
        /// in place.
        /// </summary>
        public CFault m_Fault;
        /// <summary>
        /// マクロ文書の文書名を返す
        /// </summary>
        /// <remarks>
        /// OpenAPI関数
        /// </remarks>
        /// <param name="objInnerBase">SoapInnerBaseクラスのオブジェクト</param>
        /// <param name="InputData">入力パラメータ</param>
        /// <param name="OutputData">出力パラメータ</param>
        /// <returns>サービス処理の結果</returns>
        public int Execute(SoapInnerBase objInnerBase, cGetFileInfMacroIPData InputData, ref cGetFileInfMacroOPData OutputData) {
            try {
                // pdlに応じて処理を実行
                // The inner methods return -1 on success, -4 on a fault reply, and -7 when the
                // request throws or the reply cannot be parsed. A PdlType that is neither Pcl nor
                // Ps sends no request at all and returns -1.
                int ret = -1;
                if (InputData.PdlType == eFileInfPdlType.Pcl) {
                    ret = GetFileInfo_PCL(objInnerBase, InputData, ref OutputData);
                }
                else if (InputData.PdlType == eFileInfPdlType.Ps) {
                    ret = GetFileInfo_PS(objInnerBase, InputData, ref OutputData);
                }
                return ret;
            } catch (Exception e) {
                // Each inner method catches its own request and parse errors, so -8 comes from
                // work done before their try blocks, such as a null objInnerBase while the query
                // is built.
                Debug.WriteLine(e);
                return -8;
            }
        }
        //-------------
        /// <summary>
        /// マクロ文書文書名を返す(PCL)
        /// </summary>
        /// <param name="objInnerBase">SoapInnerBaseクラスのオブジェクト</param>
        /// <param name="InputData">入力パラメータ</param>
        /// <param name="OutputData">出力パラメータ</param>
        private int GetFileInfo_PCL(SoapInnerBase objInnerBase, cGetFileInfMacroIPData InputData, ref cGetFileInfMacroOPData OutputData) {
            string strEventType = "AppReqGetFileInfo";
            // Start fills slot 1 and Length fills slot 2, so Start 0 and Length 10 send an
            // OffsetRange of 0 and 10. The AuthKey goes into slot 0 as is.
            string strFormatCmdFileStr = "<AppReqGetFileInfo><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><RequestItem>Macro</RequestItem><PdlType>Pcl</PdlType><ObtainCondition><Type>OffsetList</Type><OffsetRange><Start>{1}</Start><Length>{2}</Length></OffsetRange></ObtainCondition></AppReqGetFileInfo>";
            int startNum = InputData.ObtainCondition.OffsetRange.Start;
            int length = InputData.ObtainCondition.OffsetRange.Length;
            string strResponse = "";
            string strQueryInfo = string.Format(strFormatCmdFileStr, objInnerBase.m_AuthKey, startNum, length);
            int nTimeout = 0;
            int nCommunicationFlag = 0;
            try {
                // The event type and the formatted XML are passed with timeout and communication
                // flag both 0, and the reply comes back as one string.
                strResponse = objInnerBase.m_Req.Request(strEventType, nTimeout, nCommunicationFlag, strQueryInfo);
                m_Response = strResponse;
                // Only an ack reply is parsed. Any other reply is read as a fault and ends with -4
                // without touching OutputData.
                if (CMessageUtility.IsAck(strResponse, objInnerBase.m_MessageNamespace)) {
                    // A parse failure is reported as -7, the same code as a thrown request, so the
                    // caller cannot tell the two apart.
                    if (!GetResponseNode_PCL(m_Response, objInnerBase.m_MessageNamespace, ref OutputData)) {
                        return -7;
                    }
                } else {
                    m_Fault = CMessageUtility.GetFault(strResponse, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return -4;
                }
            }
            catch (Exception e) {
                Debug.WriteLine(e);
                return -7;
            }
            return -1;
        }
        //-------------
        /// <summary>
        /// Responseノードを解析して出力パラメータに格納する(PCL)
        /// </summary>
        /// <param name="xmlMessage">Soapメッセージ</param>
        /// <param name="MessageNamespace">メッセージの名前空間</param>
        /// <param name="OutputData">出力パラメータ</param>
        protected bool GetResponseNode_PCL(string xmlMessage, string MessageNamespace, ref cGetFileInfMacroOPData OutputData) {
            XmlDocument doc = new XmlDocument();
            // LoadXml sits outside this method's try, so malformed XML throws to GetFileInfo_PCL,
            // whose catch also yields -7.
            doc.LoadXml(xmlMessage);

            XmlNodeList nodes;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(doc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);

            try {
                // ArraySize sizes the array before any entry is read. If it is missing, the null
                // Value access throws, and a value beyond the Int16 range makes short.Parse throw;
                // both end in false.
                OutputData.FileInf.ArraySize = short.Parse(doc.SelectSingleNode("//DownloadMacroList/ArraySize/text()").Value);
                // With ArraySize 3 and two DownloadMacro elements, the third slot stays a default
                // struct. With ArraySize 2 and three elements, the third write goes past the end
                // and throws. A negative size throws when the array is created.
                OutputData.FileInf.FileInfo = new cDownloadMacro[OutputData.FileInf.ArraySize];
                int index = 0;
                nodes = doc.SelectNodes("//DownloadMacroList/DownloadMacro", nsMgr);
                foreach (XmlNode node in nodes) {
                    // Each field is read from this DownloadMacro's own child element, so an empty
                    // field gives "" and does not shift the later entries. A missing child makes
                    // SelectSingleNode return null, and the InnerText access throws.
                    OutputData.FileInf.FileInfo[index].DownloadFileID = long.Parse(node.SelectSingleNode("DownloadFileID", nsMgr).InnerText);
                    OutputData.FileInf.FileInfo[index].PdlType = eDownloadMacroPdlType.Pcl;
                    string strSource = node.SelectSingleNode("Source", nsMgr).InnerText;
                    // The match is exact and case-sensitive: only Hdd and Ram map to a source, so
                    // HDD or an empty Source falls to the default case.
                    switch (strSource) {
                        case "Hdd":					// HDD
                            OutputData.FileInf.FileInfo[index].Source = eDownloadMacroSource.HDD;
                            break;
                        case "Ram":					// RAM
                            OutputData.FileInf.FileInfo[index].Source = eDownloadMacroSource.RAM;
                            break;
                        default:					// それ以外
                            // The value -1 is stored by cast to mark an unrecognized source.
                            OutputData.FileInf.FileInfo[index].Source = ((eDownloadMacroSource)(-1));
                            break;
                    }
                    // A missing or non-numeric Id throws, so the method returns false.
                    OutputData.FileInf.FileInfo[index].Id = int.Parse(node.SelectSingleNode("Id").InnerText);
                    index++;
                }
            }
            catch (Exception e) {
                // Any parse or index error ends the loop. OutputData then keeps whatever was
                // assigned before the error, and the false result tells the caller.
                Debug.WriteLine(e);
                nodes = null;
                return false;
            }
            return true;
        }
        //-------------
        /// <summary>
        /// マクロ文書文書名を返す(PS)
        /// </summary>
        /// <param name="objInnerBase">SoapInnerBaseクラスのオブジェクト</param>
        /// <param name="InputData">入力パラメータ</param>
        /// <param name="OutputData">出力パラメータ</param>
        private int GetFileInfo_PS(SoapInnerBase objInnerBase, cGetFileInfMacroIPData InputData, ref cGetFileInfMacroOPData OutputData) {
            string strEventType = "AppReqGetFileInfo";
            // Same query as the PCL path except for the Ps PdlType value.
            string strFormatCmdFileStr = "<AppReqGetFileInfo><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><RequestItem>Macro</RequestItem><PdlType>Ps</PdlType><ObtainCondition><Type>OffsetList</Type><OffsetRange><Start>{1}</Start><Length>{2}</Length></OffsetRange></ObtainCondition></AppReqGetFileInfo>";
            int startNum = InputData.ObtainCondition.OffsetRange.Start;
            int length = InputData.ObtainCondition.OffsetRange.Length;
            string strResponse = "";
            string strQueryInfo = string.Format(strFormatCmdFileStr, objInnerBase.m_AuthKey, startNum, length);
            int nTimeout = 0;
            int nCommunicationFlag = 0;
            try {
                strResponse = objInnerBase.m_Req.Request(strEventType, nTimeout, nCommunicationFlag, strQueryInfo);
                m_Response = strResponse;
                if (CMessageUtility.IsAck(strResponse, objInnerBase.m_MessageNamespace)) {
                    // As in the PCL path, a parse failure and a thrown request both come back as
                    // -7.
                    if (!GetResponseNode_PS(m_Response, objInnerBase.m_MessageNamespace, ref OutputData)) {
                        return -7;
                    }
                }
                else {
                    m_Fault = CMessageUtility.GetFault(strResponse, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return -4;
                }
            }
            catch (Exception e) {
                Debug.WriteLine(e);
                return -7;
            }
            return -1;
        }
        //-------------
        /// <summary>
        /// Responseノードを解析して出力パラメータに格納する(PS)
        /// </summary>
        /// <param name="xmlMessage">Soapメッセージ</param>
        /// <param name="MessageNamespace">メッセージの名前空間</param>
        /// <param name="OutputData">出力パラメータ</param>
        protected bool GetResponseNode_PS(string xmlMessage, string MessageNamespace, ref cGetFileInfMacroOPData OutputData) {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlMessage);

            XmlNodeList nodes;

            XmlNamespaceManager nsMgr = new XmlNamespaceManager(doc.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            try {
                // Sized and bounded the same way as in the PCL parser: a count below the number of
                // entries makes the loop throw, and a larger one leaves default entries at the
                // end.
                OutputData.FileInf.ArraySize = short.Parse(doc.SelectSingleNode("//DownloadMacroList/ArraySize/text()").Value);
                OutputData.FileInf.FileInfo = new cDownloadMacro[OutputData.FileInf.ArraySize];
                int index = 0;
                nodes = doc.SelectNodes("//DownloadMacroList/DownloadMacro", nsMgr);
                foreach (XmlNode node in nodes) {
                    OutputData.FileInf.FileInfo[index].DownloadFileID = long.Parse(node.SelectSingleNode("DownloadFileID", nsMgr).InnerText);
                    // Name is read from this entry's own child element, as the other fields are.
                    OutputData.FileInf.FileInfo[index].Name = node.SelectSingleNode("Name", nsMgr).InnerText;
                    // Entries from this parser get Name and PdlType Ps. Id is not read, so it
                    // keeps its default value.
                    OutputData.FileInf.FileInfo[index].PdlType = eDownloadMacroPdlType.Ps;
                    string strSource = node.SelectSingleNode("Source", nsMgr).InnerText;
                    switch (strSource) {
                        case "Hdd":					// HDD
                            OutputData.FileInf.FileInfo[index].Source = eDownloadMacroSource.HDD;
                            break;
                        case "Ram":					// RAM
                            OutputData.FileInf.FileInfo[index].Source = eDownloadMacroSource.RAM;
                            break;
                        default:					// それ以外
                            OutputData.FileInf.FileInfo[index].Source = ((eDownloadMacroSource)(-1));
                            break;
                    }
                    // index advances once per element, so entries land in document order.
                    index++;
                }
            }
            catch (Exception e) {
                Debug.WriteLine(e);
                nodes = null;
                return false;
            }
            return true;
        }

    }
}
