/*
 * Value types and enums for the device panel operations named in the summaries: listing, reading,
 * writing and deleting application screens, and reading or writing device settings. cAppInfoMini
 * is both a list entry and the head of cAppInfo, and its int Index matches the Index carried by
 * the Get and Delete requests. The ForProxy variants pair cAppInfo with cAppInfoProxy inside
 * cAppInfoInner. Zero-filled fields take each enum's first member, not its Invalid or UNKNOWN
 * member, so an unset field still holds a real value.
 */
using System;
using System.Xml.Serialization;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    // Where the device's text for a member differs from the member's name, [XmlEnum] gives that
    // text; CEnumConverter.EnumToStr sends it.

    [Serializable]
    public struct cDevPanelDeleteAppScreenIPData
    {
        public int Index;
    }

    /// <summary>
    /// アプリ一覧 (DevPanel_GetAppScreenList の入力)
    /// </summary>
    [Serializable]
    public struct cDevPanelGetAppScreenListIPData
    {
        /// <summary>
        /// The list request carries only this group; a default struct asks for Fax, value 0.
        /// </summary>
        public eAppInfoFuncGroup FuncGroup;
    }

    [Serializable]
    public struct cDevPanelGetAppScreenListOPData
    {
        public cAppInfoMiniList List;
    }

    [Serializable]
    public struct cAppInfoMiniList
    {
        /// <summary>
        /// ArraySize is a short count beside the array, so it tops out at 32767.
        /// </summary>
        public short ArraySize;
        public cAppInfoMini[] AppInfoMini;
    }

    [Serializable]
    public struct cAppInfoMini
    {
        public string Name;
        public bool Entry;
        public int Index;
        /// <summary>
        /// AppType is free text, unlike the enum FuncGroup in cAppInfo.
        /// </summary>
        public string AppType;
    }

    [Serializable]
    public struct cDevPanelGetAppScreenIPData
    {
        public int Index;
    }

    [Serializable]
    public struct cDevPanelGetAppScreenOPDataForProxy
    {
        public cAppInfoInner AppInnerInfo;
    }

    [Serializable]
    public struct cDevPanelSetAppScreenIPDataForProxy
    {
        public cCreateCondition CreateCondition;
        public cAppInfoInner AppInfoInner;
    }

    [Serializable]
    public struct cDevPanelSetAppScreenIPData
    {
        public cAppInfo AppInfo;
    }

    [Serializable]
    public struct cDevPanelSetAppScreenOPData
    {
        /// <summary>
        /// Set returns Index as a long while Get and Delete take an int, so passing it back needs
        /// an explicit cast such as (int)op.Index.
        /// </summary>
        public long Index;
    }

    /// <summary>
    /// アプリ情報
    /// </summary>
    [Serializable]
    public struct cAppInfoInner
    {
        public cAppInfo AppInfo;
        /// <summary>
        /// AppInfo and AppInfoProxy both hold cFaxSetup and cScanSetup, so the same fax and scan
        /// fields appear twice in one cAppInfoInner.
        /// </summary>
        public cAppInfoProxy AppInfoProxy;
    }

    [Serializable]
    public struct cAppInfo
    {
        public cAppInfoMini AppInfoMini;
        /// <summary>
        /// Defaults to Static, value 0; eAppInfoGetType orders Dynamic first, so the same number
        /// means the other name there.
        /// </summary>
        public eAppIndexGetType IndexGetType;
        public eAppInfoFuncGroup FuncGroup;
        /// <summary>
        /// Defaults to App_Type1, which goes out as ApplicationType1.
        /// </summary>
        public eAppInfoRootScrn RootScrn;
        public cSetupScrn SetupScrn;
        public bool ManuSetup;
        /// <summary>
        /// OpenAPI goes out as OpenApi; the connection details sit in AppCommOpenAPI beside it.
        /// </summary>
        public eAppInfoCommType CommType;
        public cAppCommOpenAPI AppCommOpenAPI;
        /// <summary>
        /// Samba goes out as Smb; Ftp and OpenApi go out under their own names.
        /// </summary>
        public eAppInfoDataTransType DataTransType;
        public cTransFTP TransFTP;
        public eAppInfoDataControlFile DataControlFile;
        public eAppInfoDataTerminal DataTerminal;
        public cAppAddrRoot AppAddrRoot;
        public cFaxSetup FaxSetup;
        public cScanSetup ScanSetup;
    }

    [Serializable]
    public struct cAppInfoProxy
    {
        public bool FirstScreenFlag;
        public cFaxSetup FaxSetup;
        public cScanSetup ScanSetup;
    }

    /// <summary>
    /// FAX 文書設定: AppInfo holds the Enable flags, AppInfoProxy the defaults.
    /// </summary>
    [Serializable]
    public struct cFaxSetup
    {
        public bool FileFormEnable;
        public bool ResolutionFaxEnable;
        /// <summary>
        /// Both enums default to their first member (Pdf, ResolutionFaxNormal); their Default
        /// members are the last ones.
        /// </summary>
        public eEnumFaxFileFormatDefault FileFormEnum;
        public eEnumFaxDefault ResolutionFaxEnum;
    }

    /// <summary>
    /// スキャン文書設定: AppInfo holds the Enable flags, AppInfoProxy the defaults.
    /// </summary>
    [Serializable]
    public struct cScanSetup
    {
        public bool FileFormEnable;
        public bool ResolutionScanEnable;
        public bool ColorEnable;
        public eEnumFileFormatDefault FileFormEnum;
        public eEnumDefault ResolutionScanEnum;
        public eEnumColorModeDefault ColorEnum;
    }

    [Serializable]
    public struct cSetupScrn
    {
        public eAppInfoGetType InfoGetType;
        public string ButtonName;
        public string Title;
        /// <summary>
        /// ItemNum is an int count beside SetUpItem.
        /// </summary>
        public int ItemNum;
        public cSetupItem[] SetUpItem;
    }

    [Serializable]
    public struct cAppCommOpenAPI
    {
        public eAppCommOpenAPICertification Certification;
        public eAppCommOpenAPICertificationType CertificationType;
        public string ID;
        public string Password;
        public string IP;
        /// <summary>
        /// Port is a long here but a short in cTransFTP, whose range stops at 32767.
        /// </summary>
        public long Port;
        public cProtocolVersion Version;
    }

    [Serializable]
    public struct cTransFTP
    {
        public bool Proxy;
        public bool Anonymous;
        public bool Passive;
        public string ID;
        public string Password;
        public short Port;
        public string DataTxAddress;
    }

    [Serializable]
    public struct cAppAddrRoot
    {
        /// <summary>
        /// CategoryNum is a short count beside AppAddrScrn.
        /// </summary>
        public short CategoryNum;
        public cAppAddrScrn[] AppAddrScrn;
    }

    [Serializable]
    public struct cAppAddrScrn
    {
        public int Index;
        public string ButtonName;
    }

    /// <summary>
    /// 拡張設定画面の項目; UI tells which of the four infos is used.
    /// </summary>
    [Serializable]
    public struct cSetupItem
    {
        public int Index;
        /// <summary>
        /// Show defaults to HIDE, which goes out as Hide; SHOW_ENABLE_MANDATORY_INPUT goes out as
        /// ShowEnableMandatory.
        /// </summary>
        public eSetupItemShow Show;
        public string Title;
        public string ThisSchema;
        /// <summary>
        /// All four info structs exist in every item because structs cannot be null; for example,
        /// UI_NUMERIC, sent as Numeric, picks NumericInfo, and the other three stay zero-filled
        /// unless set.
        /// </summary>
        public eSetupItemUI UI;
        public cDateTimeInfo DateTimeInfo;
        public cNumericInfo NumericInfo;
        public cSelectInfo SelectInfo;
        public cStringInfo StringInfo;
    }

    [Serializable]
    public struct cDateTimeInfo
    {
        /// <summary>
        /// Default defaults to DEVICE_TIME, sent as DeviceTime.
        /// </summary>
        public eDateTimeInfoDefault Default;
        public eDateTimeInfoType Type;
        public string Message;
    }

    [Serializable]
    public struct cNumericInfo
    {
        public int Default;
        /// <summary>
        /// MinimumNum and MaximumNum are ints like Default; nothing in this struct checks Default
        /// against them.
        /// </summary>
        public int MinimumNum;
        public int MaximumNum;
        public eNumericInfoShowType ShowType;
        public string Message;
    }

    [Serializable]
    public struct cSelectInfo
    {
        public int Default;
        public string Message;
        /// <summary>
        /// SelectionNum is an int count beside Selection.
        /// </summary>
        public int SelectionNum;
        public cSelection[] Selection;
    }

    [Serializable]
    public struct cSelection
    {
        public int Index;
        public string Name;
        public string Schema;
    }

    [Serializable]
    public struct cStringInfo
    {
        public string Default;
        public eStringInfoKeyboardType KeyboardType;
        /// <summary>
        /// Lengths are ints; a zero-filled struct has both at 0.
        /// </summary>
        public int MinimumLength;
        public int MaximumLength;
        public eStringInfoShowType ShowType;
        public string Message;
    }

    /// <summary>
    /// 端末パネル設定 (DevPanel_GetDeviceSetting / DevPanel_SetDeviceSetting)
    /// </summary>
    [Serializable]
    public struct cDevPanelDeviceSettingIPData
    {
        public cDeviceSetting DeviceSetting;
    }

    [Serializable]
    public struct cDevPanelDeviceSettingOPData
    {
        /// <summary>
        /// The get output and the set input use the same cDeviceSetting type, so a value read can
        /// be assigned straight into a set request.
        /// </summary>
        public cDeviceSetting DeviceSetting;
    }

    [Serializable]
    public struct cDeviceSetting
    {
        public string FaxButtonName;
        public string ScanButtonName;
        /// <summary>
        /// FaxDefaultSetting is a plain int, not one of the fax enums.
        /// </summary>
        public int FaxDefaultSetting;
        public cRegistration Registration;
        /// <summary>
        /// Reuses cProtocolVersion, the Major and Minor pair from the connection data.
        /// </summary>
        public cProtocolVersion Version;
    }

    [Serializable]
    public struct cRegistration
    {
        /// <summary>
        /// Each count is a short, paired as maximum and current value for entry, internal and
        /// dynamic.
        /// </summary>
        public short MaxEntry;
        public short Entry;
        public short MaxInternal;
        public short Internal;
        public short MaxDynamic;
        public short Dynamic;
    }

    public enum eAppIndexGetType { Static, Dynamic, Invalid }

    public enum eAppInfoFuncGroup { Fax, FaxScan, Scan, Invalid }

    public enum eAppInfoRootScrn
    {
        [XmlEnum("ApplicationType1")] App_Type1,
        [XmlEnum("ApplicationType2")] App_Type2,
        Device,
        Invalid,
    }

    /// <summary>
    /// Orders Dynamic 0 and Static 1, the reverse of eAppIndexGetType.
    /// </summary>
    public enum eAppInfoGetType { Dynamic, Static, Invalid }

    public enum eAppInfoCommType
    {
        None,
        [XmlEnum("OpenApi")] OpenAPI,
        RightFax,
        Invalid,
    }

    /// <summary>
    /// Only Invalid goes out under its member name; eNone, for one, goes out as None.
    /// </summary>
    public enum eAppCommOpenAPICertification
    {
        [XmlEnum("Input")] eID_PassWord_New,
        [XmlEnum("InputAgain")] eID_PassWord_Again,
        [XmlEnum("None")] eNone,
        [XmlEnum("UseDefault")] eUseDefault,
        [XmlEnum("UseDeviceAuth")] eUseDeviceAuth,
        Invalid,
    }

    public enum eAppCommOpenAPICertificationType
    {
        [XmlEnum("IDAndPassword")] ID_PassWord,
        OnlyPassword,
        Invalid,
    }

    public enum eAppInfoDataTransType
    {
        Ftp,
        None,
        OpenApi,
        [XmlEnum("Smb")] Samba,
        Invalid,
    }

    public enum eAppInfoDataControlFile
    {
        None,
        [XmlEnum("Xml")] XML,
        Xst,
        Invalid,
    }

    public enum eAppInfoDataTerminal { EndVacant, None, On, Invalid }

    public enum eEnumFaxFileFormatDefault { Pdf, Tiff, Default }

    public enum eEnumFaxDefault { ResolutionFaxNormal, ResolutionFaxFine, ResolutionFaxSuperFine, ResolutionFaxUltraSuperFine, ResolutionFaxDefault }

    public enum eEnumFileFormatDefault { Pdf, Jpeg, Tiff, CompactPdf, Default }

    public enum eEnumDefault { Dpi200x200, Dpi300x300, Dpi400x400, Dpi600x600, ResolutionScanDefault }

    public enum eEnumColorModeDefault { ScanColorAuto, ScanColorFullColor, ScanColorBlack, ScanColorGrayscale, ColorModeDefault_Def, ScanColorDefault }

    public enum eSetupItemShow
    {
        [XmlEnum("Hide")] HIDE,
        [XmlEnum("ShowDisable")] SHOW_DISABLE,
        [XmlEnum("ShowEnable")] SHOW_ENABLE,
        [XmlEnum("ShowEnableMandatory")] SHOW_ENABLE_MANDATORY_INPUT,
        UNKNOWN,
    }

    public enum eSetupItemUI
    {
        [XmlEnum("DateTime")] UI_DATETIME,
        [XmlEnum("Numeric")] UI_NUMERIC,
        [XmlEnum("Selection")] UI_SELECTIONLIST,
        [XmlEnum("String")] UI_STRING,
        UI_UNKNOWN,
    }

    public enum eDateTimeInfoDefault
    {
        [XmlEnum("DeviceTime")] DEVICE_TIME,
        [XmlEnum("Undefined")] UNDEFINED,
        UNKNOWN,
    }

    public enum eDateTimeInfoType
    {
        [XmlEnum("Date")] DATE,
        [XmlEnum("DateTime1")] DATETIME_1,
        [XmlEnum("DateTime2")] DATETIME_2,
        [XmlEnum("Time1")] TIME_1,
        [XmlEnum("Time2")] TIME_2,
        UNKNOWN,
    }

    /// <summary>
    /// eNumericInfoShowType and eStringInfoShowType share members, order and texts, so casting one
    /// to the other by number keeps the meaning; ASTARISK is 0 in both and goes out as Asterisk.
    /// </summary>
    public enum eNumericInfoShowType
    {
        [XmlEnum("Asterisk")] ASTARISK,
        [XmlEnum("HideSpacePad")] HIDE_SPACE_PAD,
        [XmlEnum("Normal")] NORMAL,
        [XmlEnum("NormalSpacePad")] NORMAL_SPACE_PAD,
        UNKNOWN,
    }

    public enum eStringInfoKeyboardType
    {
        [XmlEnum("Ascii")] ASCII,
        [XmlEnum("Device")] DEVICE,
        UNKNOWN,
    }

    public enum eStringInfoShowType
    {
        [XmlEnum("Asterisk")] ASTARISK,
        [XmlEnum("HideSpacePad")] HIDE_SPACE_PAD,
        [XmlEnum("Normal")] NORMAL,
        [XmlEnum("NormalSpacePad")] NORMAL_SPACE_PAD,
        UNKNOWN,
    }
}
