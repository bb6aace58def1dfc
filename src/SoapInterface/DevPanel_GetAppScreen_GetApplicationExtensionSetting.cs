/*
 * Sends one request asking the device for an application's extension settings and turns the reply
 * into setup-screen items. Execute formats the message from the shared auth key and the input
 * index, sends it through the shared request object, and logs both messages. On an ack it passes
 * the reply to GetResponseToObject; otherwise it stores the parsed fault. GetResponseToObject
 * checks each declared array size against the nodes actually present, then fills one setup item
 * per ButtonInfo. It maps each type string to an enum with an UNKNOWN fallback and reads only the
 * extra block that matches the item's input type.
 */
using System;
using System.Text;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using System.Xml;


namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// m_Response and m_Fault stay on the instance after Execute. m_Fault is written only on a
    /// non-ack reply, so after a successful call it still holds any fault from an earlier call.
    /// </summary>
    public class DevPanel_GetAppScreen_GetApplicationExtensionSetting
    {
        private const string COMMAND = "AppReqGetApplicationExtensionSetting";

        /// <summary>
        /// Placeholder {0} takes the shared auth key and {1} takes the application number, which
        /// comes from InData.Index.
        /// </summary>
        private const string MESSAGE =
                    "<AppReqGetApplicationExtensionSetting>"
                    + "<OperatorInfo>"
                    + "<AuthKey>{0}</AuthKey>"
                    + "</OperatorInfo>"
                    + "<ApplicationNo>{1}</ApplicationNo>"
                    + "</AppReqGetApplicationExtensionSetting>";

        public string m_Response;

        public CFault m_Fault;

        /// <summary>
        /// Returns -4 when the device answers with a fault, which is stored in m_Fault, and -7 when
        /// the request or logging throws or the response cannot be parsed. Otherwise it returns -1.
        /// </summary>
        public int Execute(SoapInnerBase objSoapIB, ref cDevPanelGetAppScreenIPData InData, ref cDevPanelGetAppScreenOPDataForProxy OutData)
        {
            string Response;

            string AuthKey = objSoapIB.m_AuthKey;
            // InData.Index is used as the ApplicationNo sent to the device.
            string sMessage = string.Format(MESSAGE, AuthKey, InData.Index);

            Int32 oapRet = 0;
            Int32 statusCode = 0;

            //ログ出力
            SoapInnerBase.xmllog("AppReqGetApplicationExtensionSetting Request", sMessage);
            try
            {
                // Exceptions thrown by Request or by the response logging land in the catch and
                // return -7.
                Response = objSoapIB.m_Req.Request(COMMAND, oapRet, statusCode, sMessage);

                m_Response = Response;

                //ログ出力
                SoapInnerBase.xmllog("AppReqGetApplicationExtensionSetting Response", Response);

                // The ack check uses the shared namespace, so m_MessageNamespace must match the
                // version the device speaks. A mismatch would send a reply down the fault branch.
                if (CMessageUtility.IsAck(Response, objSoapIB.m_MessageNamespace))
                {
                    //OAP応答を構造体に格納
                    if (!GetResponseToObject(Response, objSoapIB.m_MessageNamespace, ref OutData))
                    {
                        SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationExtensionSetting", false);
                        return -7;
                    }

                    //正常アウトログの出力
                    SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationExtensionSetting", true);
                }
                else
                {
                    // The fault is parsed from the same reply with the same namespace and kept on
                    // this instance for the caller to read.
                    m_Fault = CMessageUtility.GetFault(Response, objSoapIB.m_MessageNamespace);

                    //異常アウトログの出力
                    SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationExtensionSetting", false);
                    return -4;
                }

                return -1;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return -7;
            }
        }

        //受信したxmlを構造体に格納
        private bool GetResponseToObject(string xmlMessage, string MessageNamespace, ref cDevPanelGetAppScreenOPDataForProxy OutData)
        {
            XmlDocument xmldoc;
            try
            {
                xmldoc = new XmlDocument();
                // With no resolver, external resources referenced by the reply are not fetched
                // while the XML loads.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(xmlMessage);

                System.Xml.XmlNamespaceManager namespaceManager;
                namespaceManager = new System.Xml.XmlNamespaceManager(xmldoc.NameTable);
                // Binds the prefix m to the version's namespace so the helper queries can resolve
                // it.
                namespaceManager.AddNamespace("m", MessageNamespace);

                OutData.AppInnerInfo.AppInfo.SetupScrn.Title = CMessageUtility.GetNodeStr(xmldoc, namespaceManager, "/ExtensionSettingInfo/Title");
                OutData.AppInnerInfo.AppInfo.SetupScrn.ItemNum = CMessageUtility.GetNodeInt(xmldoc, namespaceManager, "/ExtensionSettingInfo/ButtonInfoList/ArraySize");

                // A declared ArraySize that is negative or differs from the ButtonInfo nodes found
                // rejects the whole reply before any allocation. For example, ArraySize 3 with two
                // nodes returns false.
                XmlNodeList nodes = xmldoc.SelectNodes("//ExtensionSettingInfo/ButtonInfoList/ButtonInfo", namespaceManager);
                if (OutData.AppInnerInfo.AppInfo.SetupScrn.ItemNum < 0 || OutData.AppInnerInfo.AppInfo.SetupScrn.ItemNum != nodes.Count)
                {
                    return false;
                }
                // The array has exactly ItemNum slots, and set stays in range because ItemNum
                // equals nodes.Count.
                OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem = new cSetupItem[OutData.AppInnerInfo.AppInfo.SetupScrn.ItemNum];
                int set = 0;

                XmlNodeList selectionNodes;
                int ndx;

                foreach (XmlNode node in nodes)
                {
                    // Each item's fields are read from the current ButtonInfo node through the
                    // item-level helpers.
                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].Index = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/Index");

                    // The switch matches exact, case-sensitive strings; a missing or unrecognized
                    // ButtonType becomes UNKNOWN rather than failing the parse.
                    switch (CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/ButtonType"))
                    {
                        case "Hide":
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].Show = eSetupItemShow.HIDE;
                            break;

                        case "ShowDisable":
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].Show = eSetupItemShow.SHOW_DISABLE;
                            break;

                        case "ShowEnable":
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].Show = eSetupItemShow.SHOW_ENABLE;
                            break;

                        case "ShowEnableMandatory":
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].Show = eSetupItemShow.SHOW_ENABLE_MANDATORY_INPUT;
                            break;

                        default:

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].Show = eSetupItemShow.UNKNOWN;
                            break;
                    }

                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].Title = CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/Name");
                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].ThisSchema = CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/Schema");


                    // InputType decides which one of the DateTime, Numeric, Selection or String
                    // blocks is filled. The other blocks of the item are left as they were.
                    switch (CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/InputType"))
                    {
                        case "DateTime":

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].UI = eSetupItemUI.UI_DATETIME;

                            // The DateTime default says whether the field starts from the device
                            // clock or is left undefined; other text maps to UNKNOWN.
                            switch (CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/DateTimeInfo/Default"))
                            {
                                case "DeviceTime":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Default = eDateTimeInfoDefault.DEVICE_TIME;

                                    break;

                                case "Undefined":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Default = eDateTimeInfoDefault.UNDEFINED;

                                    break;

                                default:

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Default = eDateTimeInfoDefault.UNKNOWN;

                                    break;
                            }

                            // The five recognized DateTime format names map one-to-one onto the
                            // enum, and anything else becomes UNKNOWN.
                            switch (CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/DateTimeInfo/Type"))
                            {
                                case "Date":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Type = eDateTimeInfoType.DATE;

                                    break;

                                case "DateTime1":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Type = eDateTimeInfoType.DATETIME_1;

                                    break;

                                case "DateTime2":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Type = eDateTimeInfoType.DATETIME_2;

                                    break;

                                case "Time1":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Type = eDateTimeInfoType.TIME_1;

                                    break;

                                case "Time2":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Type = eDateTimeInfoType.TIME_2;

                                    break;

                                default:

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Type = eDateTimeInfoType.UNKNOWN;

                                    break;

                            }

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].DateTimeInfo.Message = CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/DateTimeInfo/Message");
                            break;

                        case "Numeric":

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].UI = eSetupItemUI.UI_NUMERIC;

                            // Default, minimum and maximum are copied as read; no ordering between
                            // them is checked here.
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.Default = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/NumericInfo/Default");
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.MinimumNum = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/NumericInfo/Min");
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.MaximumNum = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/NumericInfo/Max");

                            // Numeric display types use the same four names as the string display
                            // types below, mapped into a separate enum.
                            switch (CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/NumericInfo/Type"))
                            {
                                case "Asterisk":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.ShowType = eNumericInfoShowType.ASTARISK;

                                    break;

                                case "HideSpacePad":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.ShowType = eNumericInfoShowType.HIDE_SPACE_PAD;

                                    break;

                                case "Normal":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.ShowType = eNumericInfoShowType.NORMAL;

                                    break;

                                case "NormalSpacePad":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.ShowType = eNumericInfoShowType.NORMAL_SPACE_PAD;

                                    break;

                                default:

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.ShowType = eNumericInfoShowType.UNKNOWN;

                                    break;
                            }

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].NumericInfo.Message = CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/NumericInfo/Message");
                            break;


                        // Selection items read their data from the EnumInfo element, not from an
                        // element named after the input type.
                        case "Selection":

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].UI = eSetupItemUI.UI_SELECTIONLIST;

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.Default = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/EnumInfo/Default");
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.Message = CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/EnumInfo/Message");
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.SelectionNum = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/EnumInfo/SelectionInfoList/ArraySize");

                            selectionNodes = CMessageUtility.GetNodeItemList(node, "/ButtonInfo/EnumInfo/SelectionInfoList/SelectionInfo");
                            // The same size check as for the items applies. A mismatch rejects the
                            // whole reply, even though earlier items are already filled.
                            if (OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.SelectionNum < 0 || OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.SelectionNum != selectionNodes.Count)
                            {
                                return false;
                            }
                            // The array is sized to SelectionNum, which equals
                            // selectionNodes.Count after the check above, and ndx restarts at zero
                            // for each item.
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.Selection = new cSelection[OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.SelectionNum];
                            ndx = 0;


                            // ndx stays in range because selectionNodes.Count was checked against
                            // SelectionNum just above.
                            foreach (XmlNode selection in selectionNodes)
                            {
                                OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.Selection[ndx].Index = CMessageUtility.GetNodeItemInt(selection, "/SelectionInfo/Index");
                                OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.Selection[ndx].Name = CMessageUtility.GetNodeItemStr(selection, "/SelectionInfo/Name");
                                OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].SelectInfo.Selection[ndx].Schema = CMessageUtility.GetNodeItemStr(selection, "/SelectionInfo/Schema");
                                ndx++;

                            }
                            break;

                        // String items take a default text, a keyboard type, length bounds, a
                        // display type and a message.
                        case "String":

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].UI = eSetupItemUI.UI_STRING;
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.Default = CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/StringInfo/Default");

                            switch (CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/StringInfo/KeyboardType"))
                            {
                                case "Ascii":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.KeyboardType = eStringInfoKeyboardType.ASCII;

                                    break;

                                case "Device":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.KeyboardType = eStringInfoKeyboardType.DEVICE;

                                    break;

                                default:

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.KeyboardType = eStringInfoKeyboardType.UNKNOWN;

                                    break;

                            }

                            // Minimum and maximum length are copied as read, without checking one
                            // against the other.
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.MinimumLength = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/StringInfo/Min");
                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.MaximumLength = CMessageUtility.GetNodeItemInt(node, "/ButtonInfo/StringInfo/Max");

                            switch (CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/StringInfo/Type"))
                            {
                                case "Asterisk":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.ShowType = eStringInfoShowType.ASTARISK;

                                    break;

                                case "HideSpacePad":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.ShowType = eStringInfoShowType.HIDE_SPACE_PAD;

                                    break;

                                case "Normal":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.ShowType = eStringInfoShowType.NORMAL;

                                    break;

                                case "NormalSpacePad":

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.ShowType = eStringInfoShowType.NORMAL_SPACE_PAD;

                                    break;

                                default:

                                    OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.ShowType = eStringInfoShowType.UNKNOWN;

                                    break;
                            }

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].StringInfo.Message = CMessageUtility.GetNodeItemStr(node, "/ButtonInfo/StringInfo/Message");

                            break;

                        // An unrecognized InputType sets only UI to UI_UNKNOWN and fills no block,
                        // yet the item still counts toward the array.
                        default:

                            OutData.AppInnerInfo.AppInfo.SetupScrn.SetUpItem[set].UI = eSetupItemUI.UI_UNKNOWN;

                            break;
                    }
                    // set advances once per ButtonInfo, keeping it in step with the node order of
                    // the reply.
                    set++;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception during loading or parsing becomes false, which Execute turns into
                // -7.
                System.Diagnostics.Debug.WriteLine(ex);
                return false;
            }

        }       //End GetResponseToObject
    }
}
