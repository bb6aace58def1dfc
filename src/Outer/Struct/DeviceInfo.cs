/*
 * Value types and enums for the Get_ device queries named in the summaries: status, general data,
 * controllers, supported functions, system connection and interface settings. Most output structs
 * wrap one inner struct, which nests further structs and count-plus-array lists whose counts are
 * shorts; cGetSystemConnection holds its two flags directly. Every enum declared here ends in an
 * error member such as Error, Failed or an ENUM_ERROR name. A zero-filled struct, however, reads
 * as each enum's first member, so default values alone do not mark a field as unset.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    /// <summary>
    /// 端末状態 (Get_DeviceStatus の出力)
    /// </summary>
    [Serializable]
    public struct cGetDeviceStatusOPData
    {
        public cDeviceStatus DeviceStatus;
    }

    [Serializable]
    public struct cDeviceStatus
    {
        /// <summary>
        /// The printer and scanner parts have the same shape: Detail, State and an int ErrorCode.
        /// </summary>
        public cPrinterStatus PrinterStatus;
        public cScannerStatus ScannerStatus;
        public cSystemStatus SystemStatus;
        public cPowerStatus PowerStatus;
        public cTemporaryRescue TemporaryRescue;
    }

    [Serializable]
    public struct cPrinterStatus
    {
        /// <summary>
        /// A zero-filled status reads Detail UsedTonerNearFull and State Attention, the first
        /// members, with ErrorCode 0, rather than Ready or Unknown.
        /// </summary>
        public eComDeviceStatusDetail Detail;
        public eDevicePrinterStatus State;
        public int ErrorCode;
    }

    [Serializable]
    public struct cScannerStatus
    {
        /// <summary>
        /// This has the same defaults as the printer: Detail UsedTonerNearFull, State Attention.
        /// </summary>
        public eComDeviceStatusDetail Detail;
        public eDeviceScannerStatus State;
        public int ErrorCode;
    }

    [Serializable]
    public struct cSystemStatus
    {
        /// <summary>
        /// Six independent flags, all false when unfilled.
        /// </summary>
        public bool AdminMode;
        public bool DeviceLock;
        public bool Interrupt;
        public bool ProgramUpdate;
        public bool ServiceMode;
        public bool TwainLock;
    }

    [Serializable]
    public struct cPowerStatus
    {
        public bool LowPower;
        public bool SubPower;
        public bool Sleep;
    }

    [Serializable]
    public struct cTemporaryRescue
    {
        /// <summary>
        /// Each unit uses eComOnOffEnabled, where Off is 0, On 1, Unknown 2 and Failed 3, so an
        /// unfilled struct reports every unit as Off.
        /// </summary>
        public eComOnOffEnabled Tray1;
        public eComOnOffEnabled Tray2;
        public eComOnOffEnabled Tray3;
        public eComOnOffEnabled Tray4;
        public eComOnOffEnabled Lct;
        public eComOnOffEnabled IrEdh;
        public eComOnOffEnabled ManualTray;
        public eComOnOffEnabled YMCUnit;
        public eComOnOffEnabled Adf;
        public eComOnOffEnabled Hdd;
        public eComOnOffEnabled PaperInputTray;
        public eComOnOffEnabled Punch;
        public eComOnOffEnabled PZFolder;
        public eComOnOffEnabled Folder;
        public eComOnOffEnabled Fax;
        public eComOnOffEnabled Network;
        public eComOnOffEnabled Parallel;
        public eComOnOffEnabled Usb;
        public eComOnOffEnabled Staple;
    }

    /// <summary>
    /// 端末一般情報 (Get_Device_General の出力)
    /// </summary>
    [Serializable]
    public struct cGetDeviceGeneralOPData
    {
        public cGeneralInf GetGeneralInf;
    }

    [Serializable]
    public struct cGeneralInf
    {
        public string Company;
        public string ProductName;
        public string ProductID;
        public string SerialNumber;
        /// <summary>
        /// Defaults to Mode1; None and Other are members separate from Error.
        /// </summary>
        public eExternalIfMode ExternalIfMode;
        public cGeneralContact GeneralContact;
        /// <summary>
        /// UserContanct wraps a single Contact string, as GeneralContact wraps Info.
        /// </summary>
        public cUserContact UserContanct;
        /// <summary>
        /// Time components are separate shorts; a zero-filled value has Month 0 and Day 0, which
        /// the DateTime constructor rejects with ArgumentOutOfRangeException.
        /// </summary>
        public cDeviceTime Time;
        /// <summary>
        /// Zero-filled values read Europe, Fls1, k8_1 and k16_1.
        /// </summary>
        public eMarketArea MarketArea;
        public eFls Fls;
        public eType8K Type8K;
        public eType16K Type16K;
        /// <summary>
        /// VersionInf lists Name and Code string pairs, counted by ArraySize.
        /// </summary>
        public cGeneralVersionList VersionInf;
    }

    [Serializable]
    public struct cGeneralContact
    {
        public string Info;
    }

    [Serializable]
    public struct cUserContact
    {
        public string Contact;
    }

    [Serializable]
    public struct cDeviceTime
    {
        public short Year;
        public short Month;
        public short Day;
        public short Hour;
        public short Minute;
        public short Second;
    }

    [Serializable]
    public struct cGeneralVersionList
    {
        public short ArraySize;
        public cGeneralVersion[] Version;
    }

    [Serializable]
    public struct cGeneralVersion
    {
        public string Name;
        public string Code;
    }

    public enum eExternalIfMode { Mode1, Mode2, Mode3, None, Other, Error }

    public enum eMarketArea { Europe, Japan, NorthAmerica, Error }

    public enum eFls { Fls1, Fls2, Fls3, Fls4, Fls5, Fls6, Error }

    public enum eType8K { k8_1, k8_2, k8_3, k8_4, k8_5, Error }

    public enum eType16K { k16_1, k16_2, k16_3, k16_4, k16_5, Error }

    /// <summary>
    /// コントローラ情報 (Get_ControllerInf の出力)
    /// </summary>
    [Serializable]
    public struct cGetControllerInfOPData
    {
        public cControllerInfList ControllerInfList;
    }

    [Serializable]
    public struct cControllerInfList
    {
        /// <summary>
        /// Three lists, each with its own ArraySize.
        /// </summary>
        public cControllerDetailList ControllerDetailList;
        public cReportPrintList ReportPrintList;
        public cPdlInfoList PdlInfoList;
    }

    [Serializable]
    public struct cControllerDetailList
    {
        public short ArraySize;
        public cControllerInf[] ControllerInfo;
    }

    [Serializable]
    public struct cControllerInf
    {
        public eControllerType Type;
        public string Name;
        public string Version;
    }

    [Serializable]
    public struct cReportPrintList
    {
        public short ArraySize;
        /// <summary>
        /// Holds enum values directly rather than wrapped structs.
        /// </summary>
        public eReportPrint[] ReportPrint;
    }

    [Serializable]
    public struct cPdlInfoList
    {
        public short ArraySize;
        public cPdlInfo[] PdlInfo;
    }

    [Serializable]
    public struct cPdlInfo
    {
        /// <summary>
        /// PdlType defaults to PdlTyoe_Auto, and ControllerInfo defaults to its first member.
        /// </summary>
        public ePdlType PdlType;
        public string Version;
        public eControllerInfo ControllerInfo;
    }

    public enum eControllerType { Fax, Other, Printer, Scanner, ENUM_ERROR }

    public enum eReportPrint
    {
        ReportPrint_Configuration,
        ReportPrint_DemoPage,
        ReportPrint_PCLDemoPage,
        ReportPrint_PclFontList,
        ReportPrint_PSDemoPage,
        ReportPrint_PsFontList,
        ENUM_ERROR_REPORTPRINT,
    }

    public enum ePdlType
    {
        PdlTyoe_Auto,
        PdlTyoe_Escp,
        PdlTyoe_Gdi,
        PdlTyoe_Installed,
        PdlTyoe_Kcpdl,
        PdlTyoe_LinePrinter,
        PdlTyoe_lpds,
        PdlTyoe_Pcl,
        PdlTyoe_PclXl,
        PdlTyoe_Pdf,
        PdlTyoe_Ppml,
        PdlTyoe_Ps,
        PdlTyoe_Tiff,
        ENUM_ERROR_PDLTYPE,
    }

    public enum eControllerInfo { ControllerInfo_Emperor, ControllerInfo_Peerless, ENUM_ERROR_CONTROLLERINFO }

    /// <summary>
    /// サポート機能 (Get_SupportFunction の出力)
    /// </summary>
    [Serializable]
    public struct cGetSupportFunctionOPData
    {
        public cSupportFunction SupportFunction;
    }

    [Serializable]
    public struct cSupportFunction
    {
        public bool Copy;
        public bool Print;
        public bool Scan;
        public bool Fax;
        public bool Fax2;
        public bool SipAdapter;
        public bool Ifax;
        /// <summary>
        /// IpAddressFax is the only non-bool flag here, so it can also report Unknown or Failed.
        /// </summary>
        public eComOnOffEnabled IpAddressFax;
    }

    /// <summary>
    /// システム接続 (Get_SystemConnection の出力)
    /// </summary>
    [Serializable]
    public struct cGetSystemConnection
    {
        /// <summary>
        /// Holds its two flags directly, with no inner struct.
        /// </summary>
        public bool MobilePrint;
        public bool PrefixSuffix;
    }

    /// <summary>
    /// インタフェース設定 (Get_Interface_Setting の出力)
    /// </summary>
    [Serializable]
    public struct cGetInterfaceSettingOPData
    {
        public cInterfaceInf GetInterfaceInf;
    }

    [Serializable]
    public struct cInterfaceInf
    {
        public cParallelInf Parallel;
        /// <summary>
        /// Each interface has an Enable flag and a short TimeOut.
        /// </summary>
        public cUsbInf USB;
        public cEthernetInf Ethernet;
    }

    [Serializable]
    public struct cParallelInf
    {
        public bool Enable;
        public eParallelMode Mode;
        public short TimeOut;
    }

    [Serializable]
    public struct cUsbInf
    {
        public bool Enable;
        public string Version;
        public short TimeOut;
    }

    [Serializable]
    public struct cEthernetInf
    {
        public bool Enable;
        public eEthernetType Type;
        /// <summary>
        /// MacAddress is kept as the device's string.
        /// </summary>
        public string MacAddress;
        /// <summary>
        /// SpeedConfig and CurrentSpeed enums share members and order, so Full100MBPS is 4 and
        /// Failed is 7 in both, and a numeric cast keeps the name.
        /// </summary>
        public eEthernetSpeedConfig SpeedConfig;
        public eEthernetCurrentSpeed CurrentSpeed;
        public short TimeOut;
    }

    /// <summary>
    /// Defaults to Nibble; Failed is 3.
    /// </summary>
    public enum eParallelMode { Nibble, Ecp, Compatible, Failed }

    /// <summary>
    /// Defaults to Ethernet10_100BaseT; Failed is 3.
    /// </summary>
    public enum eEthernetType { Ethernet10_100BaseT, Ethernet10_100_1000BaseT, Ethernet100_1000BaseT, Failed }

    public enum eEthernetSpeedConfig { AutoConfig, Half10MBPS, Full10MBPS, Half100MBPS, Full100MBPS, Half1GBPS, Full1GBPS, Failed }

    public enum eEthernetCurrentSpeed { AutoConfig, Half10MBPS, Full10MBPS, Half100MBPS, Full100MBPS, Half1GBPS, Full1GBPS, Failed }
}
