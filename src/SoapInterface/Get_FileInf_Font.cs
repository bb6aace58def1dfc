/*
 * Sends an AppReqGetFileInfo request for downloaded font information and fills a
 * cGetFileInfFontOPData from the reply. Execute picks the PCL or PS path from InputData.PdlType.
 * Each path formats the request with the auth key and the requested offset range and sends it
 * through objInnerBase.m_Req. It stores the raw reply in m_Response and, when the reply is an
 * acknowledgment, parses the DownloadFontList into OutputData. A rejected reply is kept in m_Fault
 * and returned as SDK_ERR_FAIL. The PCL parser also reads Number and Id for each font, and the PS
 * parser does not.
 */
using System;
using System.Diagnostics;
using System.Xml;
using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// AppReqGetFileInfo通信I/F処理
    /// (外字情報取得)
    /// </summary>
    public class Get_FileInf_Font
    {
        /// <summary>
        /// Raw reply of the last request. It is set before the reply is checked, so it also holds a
        /// rejected reply.
        /// </summary>
        public string m_Response;
        /// <summary>
        /// Assigned only when a reply is not an acknowledgment, so a later successful call leaves
        /// an earlier fault in place.
        /// </summary>
        public CFault m_Fault;

        public int Execute(SoapInnerBase objInnerBase, cGetFileInfFontIPData InputData, ref cGetFileInfFontOPData OutputData)
        {
            try
            {
                int ret = (int)eRetCode.SDK_OK;
                // A PdlType other than Pcl or Ps sends no request, leaves OutputData untouched and
                // returns SDK_OK.
                if (InputData.PdlType == eFileInfPdlType.eFileInfPdlType_Pcl)
                    ret = GetFileInfo_PCL(objInnerBase, InputData, ref OutputData);
                else if (InputData.PdlType == eFileInfPdlType.eFileInfPdlType_Ps)
                    ret = GetFileInfo_PS(objInnerBase, InputData, ref OutputData);

                // The helper methods catch their own exceptions and return SDK_ERR_FAIL for a
                // fault and SDK_ERR_COMMUNICATION for a failed request or a reply that could not
                // be parsed.
                return ret;
            }
            catch (Exception e)
            {
                // Catches what the helpers throw outside their own try blocks, such as while
                // reading the offset range or formatting the request.
                Debug.WriteLine(e);
                return (int)eRetCode.SDK_ERR_COMMUNICATION;
            }
        }

        private int GetFileInfo_PCL(SoapInnerBase objInnerBase, cGetFileInfFontIPData InputData, ref cGetFileInfFontOPData OutputData)
        {
            string commandStr = "AppReqGetFileInfo";

            // {0} takes the auth key and {1} and {2} take the offset range. With Start 0 and
            // Length 20, the ObtainCondition carries <Start>0</Start><Length>20</Length>.
            string messageStr = "<AppReqGetFileInfo><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><RequestItem>Font</RequestItem><PdlType>Pcl</PdlType><ObtainCondition><Type>OffsetList</Type><OffsetRange><Start>{1}</Start><Length>{2}</Length></OffsetRange></ObtainCondition></AppReqGetFileInfo>";
            int iStart = InputData.ObtainCondition.OffsetRange.Start;
            int iLength = InputData.ObtainCondition.OffsetRange.Length;

            string strResponse = "";
            string xmlmessage = string.Format(messageStr, objInnerBase.m_AuthKey, iStart, iLength);
            int iCommKey = 0;
            int iTimeout = 0;
            try
            {
                //外字情報取得
                strResponse = objInnerBase.m_Req.Request(commandStr, iCommKey, iTimeout, xmlmessage);
                m_Response = strResponse;

                // IsAck chooses between the parse path and the fault path. The parser reads
                // m_Response, which holds the same text as strResponse.
                if (CMessageUtility.IsAck(strResponse, objInnerBase.m_MessageNamespace))
                {
                    // 返却電文から形式F_INFOの情報を取得する
                    if (!GetResponseNode_PCL(m_Response, objInnerBase.m_MessageNamespace,
                        ref OutputData))
                        return (int)eRetCode.SDK_ERR_COMMUNICATION;

                    return (int)eRetCode.SDK_OK;
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(strResponse, objInnerBase.m_MessageNamespace);  // エラーを取得
                    // A fault with no detail throws here, and that exception is caught below and
                    // returned as SDK_ERR_COMMUNICATION.
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return (int)eRetCode.SDK_ERR_FAIL;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                return (int)eRetCode.SDK_ERR_COMMUNICATION;
            }
        }

        //返却電文から形式F_INFOの情報を取得する
        protected bool GetResponseNode_PCL(string xmlMessage, string MessageNamespace,
            ref cGetFileInfFontOPData OutputData)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml runs outside the try below, so a reply that is not well-formed XML throws to
            // GetFileInfo_PCL's catch instead of returning false. Both cases end as
            // SDK_ERR_COMMUNICATION.
            doc.LoadXml(xmlMessage);

            XmlNodeList nodeList;

            XmlNamespaceManager nshelper = new XmlNamespaceManager(doc.NameTable);
            // In XPath 1.0, unprefixed names in the queries below match only elements with no
            // namespace, even with this manager passed in. The DownloadFontList elements in the
            // reply must therefore be unqualified to be found.
            nshelper.AddNamespace("m", MessageNamespace);
            string aSource = "";
            string aSearchName = "";

            try
            {
                // ArraySize is parsed as Int16, so text above 32767 or text that is not a number
                // throws, and the method returns false. A missing ArraySize node makes
                // SelectSingleNode return null and also ends in false.
                OutputData.FileInf.ArraySize = Int16.Parse(doc.SelectSingleNode("//DownloadFontList/ArraySize/text()").Value);

                // The array is sized from ArraySize, not from the number of DownloadFont nodes.
                // With ArraySize 3 and two nodes, the third element is never filled. With four
                // nodes, the fourth write is out of range and the method returns false.
                OutputData.FileInf.FileInfo = new cDownloadFont[OutputData.FileInf.ArraySize];

                // m counts DownloadFont nodes in document order and is the index into FileInfo.
                int m = 0;
                aSearchName = "//DownloadFontList/DownloadFont";
                nodeList = doc.SelectNodes(aSearchName, nshelper);

                foreach (XmlNode childrenNode in nodeList)
                {
                    // Each field is read from this DownloadFont's own child element, so an empty
                    // field gives "" and does not shift the later entries.
                    OutputData.FileInf.FileInfo[m].DownloadFileID = System.Int64.Parse(childrenNode.SelectSingleNode("DownloadFileID", nshelper).InnerText);
                    OutputData.FileInf.FileInfo[m].Name = childrenNode.SelectSingleNode("Name", nshelper).InnerText;
                    OutputData.FileInf.FileInfo[m].PdlType = eDownloadFontPdlType.eDownloadFontPdlType_Pcl;

                    //Source
                    aSource = childrenNode.SelectSingleNode("Source", nshelper).InnerText;
                    // The match is exact and case-sensitive. For example, "hdd" or an empty Source
                    // maps to eDownloadFontSource_Error instead of failing the parse.
                    switch (aSource)
                    {
                        case "Hdd":
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Hdd;
                            break;
                        case "Internal":
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Internal;
                            break;
                        case "Ram":
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Ram;
                            break;
                        default:
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Error;
                            break;
                    }

                    // A missing Number or Id element makes SelectSingleNode return null. The
                    // resulting NullReferenceException goes to the catch, and the method returns
                    // false.
                    OutputData.FileInf.FileInfo[m].Number = int.Parse(childrenNode.SelectSingleNode("Number", nshelper).InnerText);
                    OutputData.FileInf.FileInfo[m].Id = int.Parse(childrenNode.SelectSingleNode("Id").InnerText);
                    m++;
                }
            }
            catch (Exception e)
            {
                // A parse error returns false, so the caller reports it; OutputData keeps what
                // was filled before it.
                Debug.WriteLine(e);
                nodeList = null;
                return false;
            }
            // True also covers a list with no DownloadFont nodes. FileInfo is then ArraySize
            // unfilled entries, and it is empty when ArraySize is 0.
            return true;
        }

        /// <summary>
        /// Same request and reply handling as GetFileInfo_PCL, except that the template sends
        /// &lt;PdlType&gt;Ps&lt;/PdlType&gt; and the reply goes to GetResponseNode_PS.
        /// </summary>
        private int GetFileInfo_PS(SoapInnerBase objInnerBase, cGetFileInfFontIPData InputData, ref cGetFileInfFontOPData OutputData)
        {
            string commandStr = "AppReqGetFileInfo";

            string messageStr = "<AppReqGetFileInfo><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><RequestItem>Font</RequestItem><PdlType>Ps</PdlType><ObtainCondition><Type>OffsetList</Type><OffsetRange><Start>{1}</Start><Length>{2}</Length></OffsetRange></ObtainCondition></AppReqGetFileInfo>";
            int iStart = InputData.ObtainCondition.OffsetRange.Start;
            int iLength = InputData.ObtainCondition.OffsetRange.Length;

            string strResponse = "";
            string xmlmessage = string.Format(messageStr, objInnerBase.m_AuthKey, iStart, iLength);
            int iCommKey = 0;
            int iTimeout = 0;
            try
            {
                //外字情報取得
                strResponse = objInnerBase.m_Req.Request(commandStr, iCommKey, iTimeout, xmlmessage);
                m_Response = strResponse;

                if (CMessageUtility.IsAck(strResponse, objInnerBase.m_MessageNamespace))
                {
                    // 返却電文から形式F_INFOの情報を取得する
                    if (!GetResponseNode_PS(m_Response, objInnerBase.m_MessageNamespace,
                        ref OutputData))
                        return (int)eRetCode.SDK_ERR_COMMUNICATION;

                    return (int)eRetCode.SDK_OK;
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(strResponse, objInnerBase.m_MessageNamespace);  // エラーを取得
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return (int)eRetCode.SDK_ERR_FAIL;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                return (int)eRetCode.SDK_ERR_COMMUNICATION;
            }
        }

        //返却電文から形式F_INFOの情報を取得する
        protected bool GetResponseNode_PS(string xmlMessage, string MessageNamespace,
            ref cGetFileInfFontOPData OutputData)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlMessage);

            XmlNodeList nodeList;

            XmlNamespaceManager nshelper = new XmlNamespaceManager(doc.NameTable);
            nshelper.AddNamespace("m", MessageNamespace);
            string aSource = "";
            string aSearchName = "";

            try
            {
                // The same Int16 limit and the same rule of sizing the array by ArraySize apply as
                // in the PCL parser.
                OutputData.FileInf.ArraySize = Int16.Parse(doc.SelectSingleNode("//DownloadFontList/ArraySize/text()").Value);

                OutputData.FileInf.FileInfo = new cDownloadFont[OutputData.FileInf.ArraySize];

                int m = 0;
                aSearchName = "//DownloadFontList/DownloadFont";
                nodeList = doc.SelectNodes(aSearchName, nshelper);

                // Each field is read from this DownloadFont's own child element, as in the PCL form.
                foreach (XmlNode childrenNode in nodeList)
                {
                    OutputData.FileInf.FileInfo[m].DownloadFileID = System.Int64.Parse(childrenNode.SelectSingleNode("DownloadFileID", nshelper).InnerText);
                    OutputData.FileInf.FileInfo[m].Name = childrenNode.SelectSingleNode("Name", nshelper).InnerText;
                    // Every entry is marked Ps whatever the reply says. Number and Id are not
                    // read, so those fields keep the values of a new array element.
                    OutputData.FileInf.FileInfo[m].PdlType = eDownloadFontPdlType.eDownloadFontPdlType_Ps;

                    //Source
                    aSource = childrenNode.SelectSingleNode("Source", nshelper).InnerText;
                    switch (aSource)
                    {
                        case "Hdd":
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Hdd;
                            break;
                        case "Internal":
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Internal;
                            break;
                        case "Ram":
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Ram;
                            break;
                        default:
                            OutputData.FileInf.FileInfo[m].Source = eDownloadFontSource.eDownloadFontSource_Error;
                            break;
                    }
                    m++;
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                nodeList = null;
                return false;
            }
            return true;
        }
    }
}
