/*
 * Requests the middle-server settings for one language and unpacks the XML reply into OutData.
 * Execute formats the request from InData.Language, sends it through objInnerBase.m_Req and keeps
 * the raw reply in m_Response. On an acknowledgement it hands the reply to GetResponseToObject;
 * otherwise it parses the fault into m_Fault. GetResponseToObject fills OutData.GetMiddleServerInf
 * in a fixed order: language, the control list with type-specific fields per control, then screen
 * data, link buttons and authentication settings. Execute returns -1 on success, -4 on a fault
 * reply and -7 on an exception or a failed parse.
 */
namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    using System;
    using System.Xml;
    using System.Diagnostics;

    using DRADEVIO.OpenApiSDKv3.Outer.Struct;

    /// <summary>
    /// GetMiddleServerSettingメソッドを実装したクラスです。
    /// </summary>
    public class Get_MiddleServer_Setting
    {
        #region "定数宣言"

        /// <summary>
        /// このクラスで使用する定数を宣言します。
        /// </summary>
        /// <remarks>
        /// COMMAND:AppReqGetMiddleServerSetting
        /// MESSAGE:<AppReqGetMiddleServerSetting><Language>{0}</Language></AppReqGetMiddleServerSetting>
        /// </remarks>
        private const string COMMAND = "AppReqGetMiddleServerSetting";
        /// <summary>
        /// The single placeholder {0} receives InData.Language through string.Format in Execute.
        /// </summary>
        private const string MESSAGE = "<AppReqGetMiddleServerSetting><Language>{0}</Language></AppReqGetMiddleServerSetting>";

        #endregion

        #region "フィールド"
        /// <summary>
        /// Responseを保持します。
        /// </summary>
        public string m_Response;

        /// <summary>
        /// Faultを保持します。
        /// </summary>
        public DRADEVIO.OpenApiSDKv3.Inner.Data.CFault m_Fault;

        #endregion

        #region "メソッド"
        /// <summary>
        /// GetMiddleServerSettingメソッドの処理を実装します。
        /// </summary>
        /// <param name="objInnerBase">SoapInnerBaseクラスのオブジェクト</param>
        /// <param name="InData">入力情報</param>
        /// <param name="OutData">出力情報</param>
        /// <returns>処理結果を返却します。</returns>
        public int Execute(
                        SoapInnerBase objInnerBase,
                        cGetMiddleServerSettingIPData InData,
                        ref cGetMiddleServerSettingOPData OutData)
        {
            // インナーサービス内で使用する変数
            string res;
            // リクエスト用メッセージ作成
            string requestmessage = string.Format(MESSAGE, InData.Language);
            // タイムアウト
            int Timout = 0;
            // コネクトタイムアウト
            int ConnectTimeOut = 0;

            // Logged before the try, so an exception from this call is not mapped to -7 but
            // reaches the caller.
            SoapInnerBase.xmllog("AppReqGetMiddleServerSetting Request", requestmessage);
            try
            {
                // 処理の実行
                res = objInnerBase.m_Req.Request(COMMAND, Timout, ConnectTimeOut, requestmessage);
                // Stored before the acknowledgement check, so the raw reply is kept for every
                // outcome, including -4 and a -7 from parsing.
                m_Response = res;
                SoapInnerBase.xmllog("AppReqGetMiddleServerSetting Response", res);
                
                //戻りデータのチェック
                if (CMessageUtility.IsAck(res, objInnerBase.m_MessageNamespace))
                {
                    // This runs only after the acknowledgement check passes. Any exception or
                    // parse failure inside it is handled there and returns -7.
                    if (!GetResponseToObject(res, objInnerBase.m_MessageNamespace, ref OutData))
                    {
                        // A parse failure is logged as unsuccessful like a fault, but it returns
                        // -7 rather than -4 and leaves m_Fault unchanged.
                        SoapInnerBase.log("Get_MiddleServer_Setting", false);
                        return -7;
                    }
                }
                else
                {
                    // The fault is parsed only for a non-acknowledgement reply, and OutData is not
                    // touched on this path because GetResponseToObject is never called.
                    m_Fault = CMessageUtility.GetFault(res, objInnerBase.m_MessageNamespace);
                    SoapInnerBase.log("Get_MiddleServer_Setting", false);
                    return -4;	// DEVICEエラー
                }
                // Reached only after an acknowledgement and a parse that returned true.
                SoapInnerBase.log("Get_MiddleServer_Setting", true);
                return -1;		// 正常終了

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                // Exceptions from the request itself or from the acknowledgement check map to -7.
                // Parse errors never reach here, because GetResponseToObject catches them itself
                // and its false result is returned as -7 above.
                return -7;	// 本体メソッドエラー
            }
        }

        /// <summary>
        /// 応答メッセージを出力情報に変換します。
        /// </summary>
        /// <param name="xmlMessage">応答メッセージ</param>
        /// <param name="MessageNamespace">名前空間URI</param>
        /// <param name="OutData">出力情報</param>
        /// <returns>処理結果を返却します。(true:成功 false:失敗)</returns>
        private bool GetResponseToObject(string xmlMessage, string MessageNamespace, ref cGetMiddleServerSettingOPData OutData)
        {
            // 共通制御変数作成    
            XmlDocument xmlDoc = new XmlDocument();     // Xmlドキュメント
            XmlNamespaceManager xmlNsManager;           // Xmlネームスペース
            XmlNodeList xmlNodeL;                       // Nodeリスト

            // selCnt is shared by the three inner selection loops and is reset to 0 before each
            // one.
            int selCnt = 0;                             // selectionListループカウンタ
            try
            {
                // With no resolver, LoadXml does not fetch external DTDs or entities that the
                // reply refers to.
                xmlDoc.XmlResolver = null;
                // Malformed XML makes LoadXml throw; the catch below turns that into false before
                // any field of OutData has been written.
                xmlDoc.LoadXml(xmlMessage);
                xmlNsManager = new XmlNamespaceManager(xmlDoc.NameTable);
                // The prefix m is bound to the session's message namespace, and this manager is
                // passed to every document-level GetNodeStr and GetNodeShort call and to both
                // SelectNodes calls.
                xmlNsManager.AddNamespace("m", MessageNamespace);

                // Language
                OutData.GetMiddleServerInf.Language
                    = CEnumConverter.StrToComPanelLanguage(CMessageUtility.GetNodeStr(xmlDoc, xmlNsManager, "/Language"));
                // ControlList
                OutData.GetMiddleServerInf.MiddleServerList.ArraySize
                    = CMessageUtility.GetNodeShort(xmlDoc, xmlNsManager, "/ControlList/ArraySize");
                // The array length comes from the reported ArraySize, not from the number of
                // Control nodes found. With ArraySize 2 and three Control nodes, the third write
                // indexes past the end and throws, so the parse returns false. With ArraySize 3
                // and two nodes, the last slot keeps its default value.
                OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl = new cMiddleServerControl[OutData.GetMiddleServerInf.MiddleServerList.ArraySize];
                // The outer foreach takes its enumerator from this list once, so later
                // reassignments of xmlNodeL inside the loop body, used for selection lists, do not
                // change which Control nodes are visited.
                xmlNodeL = xmlDoc.SelectNodes("//ControlList/Control", xmlNsManager);
                // cntMS is the write index into MiddleServerControl and moves in step with the
                // Control nodes.
                int cntMS = 0;
                // Each control first gets the common fields, then one type branch reads its extra
                // element. All branches test the same Type value against different eMSType
                // members, so a Type that matches no member leaves only the common fields set.
                foreach (XmlNode xnCtrlList in xmlNodeL)
                {
                    // CustomName
                    OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].CustomName
                        = CMessageUtility.GetNodeItemStr(xnCtrlList, "/CustomName");
                    // Message
                    OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Message
                        = CMessageUtility.GetNodeItemStr(xnCtrlList, "/Message");
                    // Id
                    OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Id
                        = CMessageUtility.GetNodeItemStr(xnCtrlList, "/Id");
                    // UsageType
                    OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].UsageType
                        = CMessageUtility.GetNodeItemShort(xnCtrlList, "/UsageType");
                    // EditType
                    OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].EditType
                        = CMessageUtility.GetNodeItemShort(xnCtrlList, "/EditType");
                    // Icon
                    OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Icon.No
                        = CMessageUtility.GetNodeItemShort(xnCtrlList, "/Icon/No");
                    // Type
                    OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type
                        = CMessageUtility.GetNodeItemShort(xnCtrlList, "/Type");

                    // --- コントロールタイプ別処理 ---
                    // StringControl-コントロールタイプ=1
                    if ((int)eMSType.Type_String == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // String controls keep Value as text, while DisplayType, KeyBoardType and
                        // the Min and Max bounds are read as short numbers.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringControl.Value
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/StringControl/Value");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringControl.DisplayType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringControl/DisplayType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringControl.KeyBoardType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringControl/KeyBoardType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringControl.Min
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringControl/Min");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringControl.Max
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringControl/Max");
                    }
                    // NumericControl-コントロールタイプ=2
                    if ((int)eMSType.Type_Numeric == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // Numeric controls read Value with GetNodeItemShort like the other fields,
                        // so the value is held as a short and not as text.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].NumericControl.Value
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/NumericControl/Value");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].NumericControl.DisplayType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/NumericControl/DisplayType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].NumericControl.InputType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/NumericControl/InputType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].NumericControl.Min
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/NumericControl/Min");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].NumericControl.Max
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/NumericControl/Max");
                    }
                    // ToggleControl-コントロールタイプ=3
                    if ((int)eMSType.Type_Toggle == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // Value is the only field in this method read with GetNodeItemBool; the
                        // two button names are stored as text.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].ToggleControl.Value
                            = CMessageUtility.GetNodeItemBool(xnCtrlList, "/ToggleControl/Value");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].ToggleControl.TrueButtonName
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/ToggleControl/TrueButtonName");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].ToggleControl.FalseButtonName
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/ToggleControl/FalseButtonName");
                    }
                    // DateAndTimeControl-コントロールタイプ=4
                    if ((int)eMSType.Type_DataTime == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // The date and time value is split into separate short fields, with the
                        // time zone read as its own hour and minute parts.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.Value.Year
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/Value/Year");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.Value.Month
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/Value/Month");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.Value.Day
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/Value/Day");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.Value.Hour
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/Value/Hour");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.Value.Minute
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/Value/Minute");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.Value.TimeZone.Hour
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/Value/TimeZone/Hour");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.Value.TimeZone.Minute
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/Value/TimeZone/Minute");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.DisplayType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/DisplayType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].DateAndTimeControl.DefaultType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/DateAndTimeControl/DefaultType");
                    }
                    // TextControl-コントロールタイプ=5
                    if ((int)eMSType.Type_Text == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // Text controls carry only a Value string.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].TextControl.Value
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/TextControl/Value");
                    }
                    // StaticSelectionControl-コントロールタイプ=6
                    if ((int)eMSType.Type_StaticSelection == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // Value and ListType are set even when the selection list below is
                        // skipped.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticSelectionControl.Value
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/StaticSelectionControl/Value");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticSelectionControl.ListType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StaticSelectionControl/ListType");

                        // SelectionList
                        xmlNodeL = CMessageUtility.GetNodeList(xnCtrlList, "//StaticSelectionControl/SelectionList/Selection");
                        // The selection list is copied only when the node list exists and its
                        // count equals the reported ArraySize. For ArraySize 3 with three
                        // Selection nodes, a three-element array is built and filled in order. For
                        // ArraySize 3 with two nodes, nothing is assigned and SelectionList keeps
                        // the value it already had.
                        short snArraySize = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StaticSelectionControl/SelectionList/ArraySize");
                        if (xmlNodeL != null && xmlNodeL.Count == snArraySize)
                        {
                            OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticSelectionControl.SelectionList.ArraySize
                                = snArraySize;
                            OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticSelectionControl.SelectionList.Selection
                                = new cStaticSelectionData[snArraySize];
                            // Reset because selCnt may still hold the count from an earlier
                            // control.
                            selCnt = 0;
                            // Because the count matched ArraySize above, this loop writes exactly
                            // one entry per array slot.
                            foreach (XmlNode xn in xmlNodeL)
                            {
                                OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticSelectionControl.SelectionList.Selection[selCnt].Id
                                    = CMessageUtility.GetNodeItemStr(xn, "/Id");
                                OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticSelectionControl.SelectionList.Selection[selCnt].Name
                                    = CMessageUtility.GetNodeItemStr(xn, "/Name");
                                // Only single-selection entries read an Icon number; the
                                // multiple-selection entries below take Id and Name only.
                                OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticSelectionControl.SelectionList.Selection[selCnt].Icon.No
                                    = CMessageUtility.GetNodeItemShort(xn, "/Icon/No");
                                selCnt++;
                            }
                        }
                    }
                    // StaticMultipleSelectionControl-コントロールタイプ=7
                    if ((int)eMSType.Type_StaticMultipleSelection == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // A multiple-selection control carries two lists, a ValueList of strings
                        // and a SelectionList of Id and Name entries, each sized from its own
                        // ArraySize.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.ListType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StaticMultipleSelectionControl/ListType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.ValueList.ArraySize
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StaticMultipleSelectionControl/ValueList/ArraySize");
                        // No count check guards this array: it is sized from ValueList/ArraySize.
                        // More Value nodes than that throw and end the parse with false, while
                        // fewer leave the trailing entries null.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.ValueList.Value
                            = new string[OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.ValueList.ArraySize];
                        // ValueList
                        xmlNodeL = CMessageUtility.GetNodeList(xnCtrlList, "//StaticMultipleSelectionControl/ValueList/Value");
                        // Reset before filling ValueList so indexing starts at the first slot.
                        selCnt = 0;
                        foreach (XmlNode xn in xmlNodeL)
                        {
                            OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.ValueList.Value[selCnt]
                                = CMessageUtility.GetNodeItemStr(xn, "/Value");
                            selCnt++;
                        }

                        // This ArraySize is read separately from the ValueList one, so the two
                        // lists may have different lengths.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.SelectionList.ArraySize
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StaticMultipleSelectionControl/SelectionList/ArraySize");
                        // As with ValueList, the array length is the reported ArraySize. A
                        // Selection node beyond it throws and makes the whole parse return false.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.SelectionList.Selection
                            = new cStaticSelectionData[OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.SelectionList.ArraySize];
                        // SelectionList
                        xmlNodeL = CMessageUtility.GetNodeList(xnCtrlList, "//StaticMultipleSelectionControl/SelectionList/Selection");
                        // Reset again because the ValueList loop above left selCnt at the number
                        // of Value nodes.
                        selCnt = 0;
                        foreach (XmlNode xn in xmlNodeL)
                        {
                            OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.SelectionList.Selection[selCnt].Id
                                = CMessageUtility.GetNodeItemStr(xn, "/Id");
                            OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StaticMultipleSelectionControl.SelectionList.Selection[selCnt].Name
                                = CMessageUtility.GetNodeItemStr(xn, "/Name");
                            selCnt++;
                        }
                    }
                    // StringSelectionControl-コントロールタイプ=9
                    if ((int)eMSType.Type_StringSelection == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // The same fields are read as for a string control, plus ListType and a
                        // list button with its own Id and Name.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringSelectionControl.Value
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/StringSelectionControl/Value");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringSelectionControl.ListType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringSelectionControl/ListType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringSelectionControl.ListButton.Id
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/StringSelectionControl/ListButton/Id");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringSelectionControl.ListButton.Name
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/StringSelectionControl/ListButton/Name");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringSelectionControl.KeyBoardType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringSelectionControl/KeyBoardType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringSelectionControl.Min
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringSelectionControl/Min");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].StringSelectionControl.Max
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/StringSelectionControl/Max");
                    }
                    // SearchStringControl-コントロールタイプ=10
                    if ((int)eMSType.Type_SearchString == OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].Type)
                    {
                        // Only the SearchStringControl paths differ from the string-selection
                        // branch above; the fields read are the same.
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].SearchStringControl.Value
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/SearchStringControl/Value");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].SearchStringControl.ListType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/SearchStringControl/ListType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].SearchStringControl.ListButton.Id
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/SearchStringControl/ListButton/Id");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].SearchStringControl.ListButton.Name
                            = CMessageUtility.GetNodeItemStr(xnCtrlList, "/SearchStringControl/ListButton/Name");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].SearchStringControl.KeyBoardType
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/SearchStringControl/KeyBoardType");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].SearchStringControl.Min
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/SearchStringControl/Min");
                        OutData.GetMiddleServerInf.MiddleServerList.MiddleServerControl[cntMS].SearchStringControl.Max
                            = CMessageUtility.GetNodeItemShort(xnCtrlList, "/SearchStringControl/Max");
                    }
                    // cntMS advances once per Control node whatever its Type, so the i-th Control
                    // in the reply always lands at index i.
                    ++cntMS;
                }
                
                // Screen
                OutData.GetMiddleServerInf.ScreenInf.Id = CMessageUtility.GetNodeStr(xmlDoc, xmlNsManager, "/Screen/Id");
                // Screen fields are read from the whole document with the namespace manager, after
                // the control list and independent of it.
                OutData.GetMiddleServerInf.ScreenInf.Message = CMessageUtility.GetNodeStr(xmlDoc, xmlNsManager, "/Screen/Message");
                OutData.GetMiddleServerInf.ScreenInf.Type = CMessageUtility.GetNodeShort(xmlDoc, xmlNsManager, "/Screen/Type");
                OutData.GetMiddleServerInf.ScreenInf.LinkButtonList.ArraySize = CMessageUtility.GetNodeShort(xmlDoc, xmlNsManager, "/Screen/LinkButtonList/ArraySize");
                // Sized from the reported ArraySize like the control array. With ArraySize 1 and
                // two LinkButton nodes, the second write throws and the parse returns false.
                OutData.GetMiddleServerInf.ScreenInf.LinkButtonList.LinkButton = new cLinkButton[OutData.GetMiddleServerInf.ScreenInf.LinkButtonList.ArraySize];
                // Reassigning xmlNodeL here is safe because the control loop has finished.
                xmlNodeL = xmlDoc.SelectNodes("//Screen/LinkButtonList/LinkButton", xmlNsManager);
                // cntMS is reused as the index into LinkButton, so it must be reset here after the
                // control loop.
                cntMS = 0;
                foreach (XmlNode xnLBL in xmlNodeL)
                {
                    OutData.GetMiddleServerInf.ScreenInf.LinkButtonList.LinkButton[cntMS].Id = CMessageUtility.GetNodeItemStr(xnLBL, "/Id");
                    OutData.GetMiddleServerInf.ScreenInf.LinkButtonList.LinkButton[cntMS].Name = CMessageUtility.GetNodeItemStr(xnLBL, "/Name");
                    OutData.GetMiddleServerInf.ScreenInf.LinkButtonList.LinkButton[cntMS].Entry = CMessageUtility.GetNodeItemShort(xnLBL, "/Entry");
                    ++cntMS;
                }
                
                // Authentication
                OutData.GetMiddleServerInf.ScreenInf.Authentication.Title
                    = CMessageUtility.GetNodeStr(xmlDoc, xmlNsManager, "/Screen/Authentication/Title");
                // Authentication is a single block under Screen, so its title and extension
                // setting are read directly rather than in a loop.
                OutData.GetMiddleServerInf.ScreenInf.Authentication.ExtensionSetting.Id
                    = CMessageUtility.GetNodeStr(xmlDoc, xmlNsManager, "/Screen/Authentication/ExtensionSetting/Id");
                OutData.GetMiddleServerInf.ScreenInf.Authentication.ExtensionSetting.Type
                    = CMessageUtility.GetNodeShort(xmlDoc, xmlNsManager, "/Screen/Authentication/ExtensionSetting/Type");
                OutData.GetMiddleServerInf.ScreenInf.Authentication.ExtensionSetting.Name
                    = CMessageUtility.GetNodeStr(xmlDoc, xmlNsManager, "/Screen/Authentication/ExtensionSetting/Name");
                // true is reached only when every read above has completed. Any exception skips
                // the remaining fields, so OutData may be partly filled when false is returned.
                return true;
            }
            catch (Exception e)
            {
                // The exception details go only to the debug output. The caller sees just false,
                // and the cause is not recorded in m_Fault.
                Debug.WriteLine(e);
                return false;
            }
        }
        #endregion
    }
}
