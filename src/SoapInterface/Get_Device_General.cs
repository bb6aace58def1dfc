/*
 * Gathers a device's general information through four SOAP requests sent in turn on the session's
 * m_Req, each carrying the session AuthKey. Company uses AppReqGetDeviceInfo, then System,
 * MarketArea and Version use AppReqGetDeviceInfoDetail. Each acknowledged reply goes to a matching
 * GetResponseNode_ method. That method loads it as XML, looks up elements by XPath anywhere in the
 * document and writes what it finds into OutputData.GetGeneralInf, converting text to enums or
 * shorts. m_Response and m_Fault are overwritten by each step, so afterwards they hold the last
 * reply received and the most recent fault. A parser swallows errors met after loading the XML, so
 * a step can report success with some fields unset.
 */
using System;
using System.Xml;
using System.Net.Sockets;
using System.Diagnostics;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary> 端末の一般情報を取得します。 </summary>
    public class Get_Device_General
    {
        public string m_Response;
        public CFault m_Fault;

        /// <summary>
        /// Runs four requests in a fixed order, and each one fills its own part of OutputData. Each
        /// step catches its own errors and returns false. So one step failing does not stop the
        /// others, and this method then returns SOAPERR_INNER. Fields from a failed step keep
        /// whatever value they had before. SOAPERR_INNER is also returned for an exception that
        /// escapes a step.
        /// </summary>
        public int Execute(SoapInnerBase objSoapIB, ref cGetDeviceGeneralOPData OutputData)
        {
            // The steps are combined with the non-short-circuit &= operator, so System, MarketArea
            // and Version are still requested after an earlier step returns false; with && they
            // would be skipped.
            try
            {
                // Get Company.
                bool bOk = GetDeviceInfo_Company(objSoapIB, ref OutputData);
                // Get System.
                bOk &= GetDeviceInfoDetail_System(objSoapIB, ref OutputData);
                // Get MarketArea.
                bOk &= GetDeviceInfoDetail_MarketArea(objSoapIB, ref OutputData);
                // Get Version.
                bOk &= GetDeviceInfoDetail_Version(objSoapIB, ref OutputData);

                // Reached whenever no step throws out; a step whose request failed or whose
                // reply was a fault makes the result SOAPERR_INNER.
                return bOk ? (int)SoapException.ErrorCode.SOAPERR_OK : (int)SoapException.ErrorCode.SOAPERR_INNER;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return (int)SoapException.ErrorCode.SOAPERR_INNER;
            }
        }

        #region Private Mothod.
        /// <summary>
        /// Get Company.
        /// </summary>
        private bool GetDeviceInfo_Company(SoapInnerBase objInnerBase,ref cGetDeviceGeneralOPData OutputData)
        {
            // Each of the four step methods follows one pattern: build the request, send it, check
            // for an acknowledgement, then hand the reply to its parser. They differ only in
            // command, RequestItem and parser.
            string tempResponse, tempMessage;
            // Company is the only item asked for with AppReqGetDeviceInfo; the other three use
            // AppReqGetDeviceInfoDetail with a different RequestItem.
            tempMessage = "<AppReqGetDeviceInfo>" +
                              "<RequestItem>Company</RequestItem>" +
                              "<OperatorInfo>" +
                                  "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>" +
                              "</OperatorInfo>" +
                          "</AppReqGetDeviceInfo>";

            // Response receive
            int iMsgPriority = 0;
            int iOrgMsgPriority = 0;
            try
            {
                //Request
                tempResponse = objInnerBase.m_Req.Request("AppReqGetDeviceInfo", iMsgPriority, iOrgMsgPriority, tempMessage);
                // Set the received response.
                m_Response = tempResponse;
                // A reply that is not an acknowledgement is parsed as a fault and the step ends
                // with false before any parsing, so this step writes nothing into OutputData.
                if (CMessageUtility.IsAck(tempResponse, objInnerBase.m_MessageNamespace) == false)
                {
                    // Error
                    m_Fault = CMessageUtility.GetFault(tempResponse, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

                // LoadXml in the parser sits outside its try, so a reply that is not well-formed
                // XML throws here and the step returns false; errors after loading stay inside the
                // parser.
                GetResponseNode_Company(m_Response, ref OutputData);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            // True means the request was acknowledged and its reply loaded as XML, not that any
            // field was found or written.
            return true;
        }

        /// <summary>
        /// Get System.
        /// </summary>
        private bool GetDeviceInfoDetail_System(SoapInnerBase objInnerBase, ref cGetDeviceGeneralOPData OutputData)
        {
            // Same pattern as the Company step, asking AppReqGetDeviceInfoDetail for the System
            // item.
            string tempResponse, tempMessage;
            tempMessage = "<AppReqGetDeviceInfoDetail>" +
                              "<RequestItem>System</RequestItem>" +
                              "<OperatorInfo>" +
                                  "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>" +
                              "</OperatorInfo>" +
                          "</AppReqGetDeviceInfoDetail>";

            // Response receive
            int iMsgPriority = 0;
            int iOrgMsgPriority = 0;
            try
            {
                //Request
                tempResponse = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", iMsgPriority, iOrgMsgPriority, tempMessage);
                // Set the received response.
                m_Response = tempResponse;
                if (CMessageUtility.IsAck(tempResponse, objInnerBase.m_MessageNamespace) == false)
                {
                    // Error
                    m_Fault = CMessageUtility.GetFault(tempResponse, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

                // On success this step fills product name, ID, serial number, external interface
                // mode, the two contact texts and the device time, each only if present.
                GetResponseNode_System(m_Response, ref OutputData);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get MarketArea.
        /// </summary>
        private bool GetDeviceInfoDetail_MarketArea(SoapInnerBase objInnerBase,ref cGetDeviceGeneralOPData OutputData)
        {
            // Same pattern, with RequestItem MarketArea; its reply also carries the Fls, Type8K
            // and Type16K values parsed below.
            string tempResponse, tempMessage;
            tempMessage = "<AppReqGetDeviceInfoDetail>" +
                              "<RequestItem>MarketArea</RequestItem>" +
                              "<OperatorInfo>" +
                                  "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>" +
                              "</OperatorInfo>" +
                          "</AppReqGetDeviceInfoDetail>";

            // Response receive
            int iMsgPriority = 0;
            int iOrgMsgPriority = 0;
            try
            {
                //Request
                tempResponse = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", iMsgPriority, iOrgMsgPriority, tempMessage);
                // Set the received response.
                m_Response = tempResponse;
                if (CMessageUtility.IsAck(tempResponse, objInnerBase.m_MessageNamespace) == false)
                {
                    // Error
                    m_Fault = CMessageUtility.GetFault(tempResponse, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }

                // This step can return true even when none of the four values is present, since
                // the parser only writes what it finds.
                GetResponseNode_MarketArea(m_Response, ref OutputData);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get Version.
        /// </summary>
        private bool GetDeviceInfoDetail_Version(SoapInnerBase objInnerBase,ref cGetDeviceGeneralOPData OutputData)
        {
            // Same pattern, with RequestItem Version; its parser rebuilds the whole version array
            // from this reply.
            string tempResponse, tempMessage;
            tempMessage = "<AppReqGetDeviceInfoDetail>" +
                              "<RequestItem>Version</RequestItem>" +
                              "<OperatorInfo>" +
                                  "<AuthKey>" + objInnerBase.m_AuthKey + "</AuthKey>" +
                              "</OperatorInfo>" +
                          "</AppReqGetDeviceInfoDetail>";

            // Response receive
            int iMsgPriority = 0;
            int iOrgMsgPriority = 0;
            try
            {
                //Request
                tempResponse = objInnerBase.m_Req.Request("AppReqGetDeviceInfoDetail", iMsgPriority, iOrgMsgPriority, tempMessage);
                // Set the received response.
                m_Response = tempResponse;
                if (CMessageUtility.IsAck(tempResponse, objInnerBase.m_MessageNamespace) == false)
                {
                    // Error
                    m_Fault = CMessageUtility.GetFault(tempResponse, objInnerBase.m_MessageNamespace);
                    Debug.WriteLine(m_Fault.detail.Result.ErrorDetails);
                    return false;
                }
                
                // If this request is not acknowledged, VersionInf keeps whatever it held before
                // Execute was called.
                GetResponseNode_Version(m_Response, ref OutputData);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// //Company matches a Company element at any depth in the reply, and only the first one
        /// found is used.
        /// </summary>
        private void GetResponseNode_Company(string xmlMessage, ref cGetDeviceGeneralOPData OutputData)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, LoadXml fetches no external DTDs or entities that the reply
            // might reference.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlMessage);
            XmlNode node;

            try
            {
                node = xmlDoc.SelectSingleNode("//Company");
                if (node != null)
                {
                    // An empty <Company/> passes the check above but has no text node, so .Value
                    // on null throws, the catch below logs it, and Company keeps its earlier
                    // value.
                    OutputData.GetGeneralInf.Company = xmlDoc.SelectSingleNode("//Company/text()").Value;
                }
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex);
                node = null;
            }
        }

        private void GetResponseNode_System(string xmlMessage, ref cGetDeviceGeneralOPData OutputData)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlMessage);
            XmlNode node;

            try
            {
                // All System fields are read inside one try, so the first exception skips every
                // field after it.
                node = xmlDoc.SelectSingleNode("//System");
                if (node != null)
                {
                    XmlNode tempNode;

                    // ProductName
                    tempNode = xmlDoc.SelectSingleNode("//System/ProductName");
                    // The element check does not cover an empty element: <ProductName/> passes it,
                    // then .Value on the missing text node throws and the remaining System fields
                    // keep their earlier values.
                    if (tempNode != null) OutputData.GetGeneralInf.ProductName = xmlDoc.SelectSingleNode("//System/ProductName/text()").Value;
                    // ProductID
                    tempNode = xmlDoc.SelectSingleNode("//System/ProductID");
                    if (tempNode != null) OutputData.GetGeneralInf.ProductID = xmlDoc.SelectSingleNode("//System/ProductID/text()").Value;
                    // SerialNumber
                    tempNode = xmlDoc.SelectSingleNode("//System/SerialNumber");
                    if (tempNode != null) OutputData.GetGeneralInf.SerialNumber = xmlDoc.SelectSingleNode("//System/SerialNumber/text()").Value;
                    // ExternalIfMode
                    tempNode = xmlDoc.SelectSingleNode("//System/ExternalIfMode");
                    if (tempNode != null) {
                        string Data = xmlDoc.SelectSingleNode("//System/ExternalIfMode/text()").Value;
                        // Matching is exact and case-sensitive; any other text, such as "mode1",
                        // sets eExternalIfMode.Error.
                        switch (Data)
                        {
                            case "Mode1":
                                OutputData.GetGeneralInf.ExternalIfMode = eExternalIfMode.Mode1;
                                break;
                            case "Mode2":
                                OutputData.GetGeneralInf.ExternalIfMode = eExternalIfMode.Mode2;
                                break;
                            case "Mode3":
                                OutputData.GetGeneralInf.ExternalIfMode = eExternalIfMode.Mode3;
                                break;
                            case "None":
                                OutputData.GetGeneralInf.ExternalIfMode = eExternalIfMode.None;
                                break;
                            case "Other":
                                OutputData.GetGeneralInf.ExternalIfMode = eExternalIfMode.Other;
                                break;
                            // eExternalIfMode.Error marks an unrecognised value, while a missing
                            // ExternalIfMode element leaves the field untouched.
                            default:
                                OutputData.GetGeneralInf.ExternalIfMode = eExternalIfMode.Error;
                                break;
                        }
                        
                    }
                    // GeneralContact/Info
                    tempNode = xmlDoc.SelectSingleNode("//System/GeneralContact/Info/text()");
                    // From here on the check is on the text node itself, so an empty element is
                    // skipped rather than throwing.
                    if (tempNode != null) OutputData.GetGeneralInf.GeneralContact.Info = xmlDoc.SelectSingleNode("//System/GeneralContact/Info/text()").Value;
                    // UserContact
                    tempNode = xmlDoc.SelectSingleNode("//System/UserContact/Contact/text()");
                    if (tempNode != null) OutputData.GetGeneralInf.UserContanct.Contact = xmlDoc.SelectSingleNode("//System/UserContact/Contact/text()").Value;
                    // Time
                    tempNode = xmlDoc.SelectSingleNode("//System/Time/Year/text()");
                    // short.Parse turns "12" into 12. Text that is not a number, or a number
                    // outside the short range such as "40000", throws, and that Time field and all
                    // after it stay unset.
                    if (tempNode != null) OutputData.GetGeneralInf.Time.Year = short.Parse(xmlDoc.SelectSingleNode("//System/Time/Year/text()").Value);
                    // Month
                    tempNode = xmlDoc.SelectSingleNode("//System/Time/Month/text()");
                    if (tempNode != null) OutputData.GetGeneralInf.Time.Month = short.Parse(xmlDoc.SelectSingleNode("//System/Time/Month/text()").Value);
                    // Day
                    tempNode = xmlDoc.SelectSingleNode("//System/Time/Day/text()");
                    if (tempNode != null) OutputData.GetGeneralInf.Time.Day = short.Parse(xmlDoc.SelectSingleNode("//System/Time/Day/text()").Value);
                    // Hour
                    tempNode = xmlDoc.SelectSingleNode("//System/Time/Hour/text()");
                    if (tempNode != null) OutputData.GetGeneralInf.Time.Hour = short.Parse(xmlDoc.SelectSingleNode("//System/Time/Hour/text()").Value);
                    // Minute
                    tempNode = xmlDoc.SelectSingleNode("//System/Time/Minute/text()");
                    if (tempNode != null) OutputData.GetGeneralInf.Time.Minute = short.Parse(xmlDoc.SelectSingleNode("//System/Time/Minute/text()").Value);
                    // Second
                    tempNode = xmlDoc.SelectSingleNode("//System/Time/Second/text()");
                    // Second is the last field read, so it is filled only if no earlier System
                    // field threw.
                    if (tempNode != null) OutputData.GetGeneralInf.Time.Second = short.Parse(xmlDoc.SelectSingleNode("//System/Time/Second/text()").Value);

                }
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex);
                node = null;
            }
        }

        private void GetResponseNode_MarketArea(string xmlMessage, ref cGetDeviceGeneralOPData OutputData)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlMessage);
            XmlNode node;

            try
            {
                // Each of the four lookups here targets the text node, so a missing or empty
                // element leaves that field unchanged instead of throwing.
                node = xmlDoc.SelectSingleNode("//MarketArea/text()");
                if (node != null)
                {
                    string Data = xmlDoc.SelectSingleNode("//MarketArea/text()").Value;
                    // Only Europe, Japan and NorthAmerica are recognised; any other text,
                    // including a different letter case, becomes eMarketArea.Error.
                    switch (Data)
                    {
                        case "Europe":
                            OutputData.GetGeneralInf.MarketArea = eMarketArea.Europe;
                            break;
                        case "Japan":
                            OutputData.GetGeneralInf.MarketArea = eMarketArea.Japan;
                            break;
                        case "NorthAmerica":
                            OutputData.GetGeneralInf.MarketArea = eMarketArea.NorthAmerica;
                            break;
                        default:
                            OutputData.GetGeneralInf.MarketArea = eMarketArea.Error;
                            break;
                    }
                }
                // Fls, Type8K and Type16K come from the same MarketArea reply and are read whether
                // or not MarketArea was present.
                node = xmlDoc.SelectSingleNode("//Fls/text()");
                if (node != null)
                {
                    string Data = xmlDoc.SelectSingleNode("//Fls/text()").Value;
                    switch (Data)
                    {
                        // Fls1 to Fls6 map one to one; for example "Fls7" gives eFls.Error.
                        case "Fls1":
                            OutputData.GetGeneralInf.Fls = eFls.Fls1;
                            break;
                        case "Fls2":
                            OutputData.GetGeneralInf.Fls = eFls.Fls2;
                            break;
                        case "Fls3":
                            OutputData.GetGeneralInf.Fls = eFls.Fls3;
                            break;
                        case "Fls4":
                            OutputData.GetGeneralInf.Fls = eFls.Fls4;
                            break;
                        case "Fls5":
                            OutputData.GetGeneralInf.Fls = eFls.Fls5;
                            break;
                        case "Fls6":
                            OutputData.GetGeneralInf.Fls = eFls.Fls6;
                            break;
                        default:
                            OutputData.GetGeneralInf.Fls = eFls.Error;
                            break;
                    }
                }
                node = xmlDoc.SelectSingleNode("//Type8K/text()");
                if (node != null)
                {
                    string Data = xmlDoc.SelectSingleNode("//Type8K/text()").Value;
                    switch (Data)
                    {
                        // The text "8K_1" maps to k8_1 because a C# identifier cannot begin with a
                        // digit; the 16K values below follow the same rule.
                        case "8K_1":
                            OutputData.GetGeneralInf.Type8K = eType8K.k8_1;
                            break;
                        case "8K_2":
                            OutputData.GetGeneralInf.Type8K = eType8K.k8_2;
                            break;
                        case "8K_3":
                            OutputData.GetGeneralInf.Type8K = eType8K.k8_3;
                            break;
                        case "8K_4":
                            OutputData.GetGeneralInf.Type8K = eType8K.k8_4;
                            break;
                        case "8K_5":
                            OutputData.GetGeneralInf.Type8K = eType8K.k8_5;
                            break;
                        default:
                            OutputData.GetGeneralInf.Type8K = eType8K.Error;
                            break;
                    }
                }
                node = xmlDoc.SelectSingleNode("//Type16K/text()");
                if (node != null)
                {
                    string Data = xmlDoc.SelectSingleNode("//Type16K/text()").Value;
                    switch (Data)
                    {
                        case "16K_1":
                            OutputData.GetGeneralInf.Type16K = eType16K.k16_1;
                            break;
                        case "16K_2":
                            OutputData.GetGeneralInf.Type16K = eType16K.k16_2;
                            break;
                        case "16K_3":
                            OutputData.GetGeneralInf.Type16K = eType16K.k16_3;
                            break;
                        case "16K_4":
                            OutputData.GetGeneralInf.Type16K = eType16K.k16_4;
                            break;
                        case "16K_5":
                            OutputData.GetGeneralInf.Type16K = eType16K.k16_5;
                            break;
                        default:
                            OutputData.GetGeneralInf.Type16K = eType16K.Error;
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                Debug.WriteLine(ex);
                node = null;
            }
        }

        private void GetResponseNode_Version(string xmlMessage, ref cGetDeviceGeneralOPData OutputData)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlMessage);
            XmlNode node;

            try
            {
                // The version list is rebuilt only when a VersionList element exists; otherwise
                // VersionInf keeps its earlier contents.
                node = xmlDoc.SelectSingleNode("//VersionList");
                if (node != null)
                {
                    // ArraySize must be read first because it sizes the array; if it is missing or
                    // empty, .Value on null throws and VersionInf is left as it was.
                    OutputData.GetGeneralInf.VersionInf.ArraySize = short.Parse(xmlDoc.SelectSingleNode("//VersionList/ArraySize/text()").Value);
                    // A new array replaces any earlier one, so entries from a previous call do not
                    // carry over.
                    OutputData.GetGeneralInf.VersionInf.Version = new cGeneralVersion[OutputData.GetGeneralInf.VersionInf.ArraySize];
                    // The path starts with //, so it is searched from the document root and not
                    // from node; it matches Version elements under any VersionList in the reply.
                    XmlNodeList versionNodes = node.SelectNodes("//VersionList/Version");
                    int num = 0;
                    // Entries fill slots 0, 1, 2 in document order. With ArraySize 2 and three
                    // Version elements, the third write throws IndexOutOfRangeException, the catch
                    // ends the loop, and the first two entries stay filled.
                    foreach (XmlNode versionNode in versionNodes)
                    {
                        // Name and Code are read relative to each Version. If either is missing or
                        // empty, .Value on null throws and the entries after it are not filled.
                        OutputData.GetGeneralInf.VersionInf.Version[num].Name = versionNode.SelectSingleNode("Name/text()").Value;
                        OutputData.GetGeneralInf.VersionInf.Version[num].Code = versionNode.SelectSingleNode("Code/text()").Value;
                        num += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                node = null;
            }
        }
        #endregion
    }
}
