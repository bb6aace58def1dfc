/*
 * Converts text labels into members of enum types, and converts enum members back into text. Each
 * StrTo method is a self-contained, ordinal, case-sensitive switch that maps an exact label to one
 * member. Input that is unmatched, null, empty or differently cased falls through to a fallback
 * member instead of throwing. That fallback is Unknown in most methods and Undefined in three. The
 * methods share no state and need no call order. EnumToStr works the other way by reflection,
 * returning a member's XmlEnum name or, when it has none, its declared name.
 */
using System.Reflection;
using System.Xml.Serialization;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;


namespace DRADEVIO.OpenApiSDKv3.Inner
{
    /// <summary>
    /// Static and stateless: each method depends only on its argument, so a given string always
    /// converts to the same member, and no instance, setup or locking is needed before calling any
    /// of them.
    /// </summary>
    public static class CEnumConverter
    {
        /// <summary>
        /// Maps a status-detail label to its member by exact, case-sensitive match. Each label is
        /// spelled exactly like the member it returns, so "HddFull" yields HddFull, while
        /// "hddfull", " HddFull" (leading space) and null all reach the default and yield Unknown.
        /// There is no "Unknown" label in this switch, so the text "Unknown" also gives Unknown,
        /// but by way of the default.
        /// </summary>
        public static eComDeviceStatusDetail StrToComDeviceStatusDetail(string sValue)
        {
            // A null sValue matches no string case constant and goes to the default branch, so
            // callers get Unknown rather than an exception and need no null check first.
            switch (sValue)
            {
                // Case order has no effect on the result: labels are distinct constants, and C#
                // rejects a repeated case label at build time, so a new label can be added
                // anywhere in the list without changing any other mapping.
                case "UsedTonerNearFull":
                    return eComDeviceStatusDetail.UsedTonerNearFull;
                case "PaperNearEmptyManual":
                    return eComDeviceStatusDetail.PaperNearEmptyManual;
                // Each tray number is its own label and the digit is never parsed, so
                // "PaperNearEmptyTray6" has no case and yields Unknown; "PaperNearEmptyTrayPI1"
                // and "PaperNearEmptyTrayPI2" are likewise whole labels, not tray numbers.
                case "PaperNearEmptyTray1":
                    return eComDeviceStatusDetail.PaperNearEmptyTray1;
                case "PaperNearEmptyTray2":
                    return eComDeviceStatusDetail.PaperNearEmptyTray2;
                case "PaperNearEmptyTray3":
                    return eComDeviceStatusDetail.PaperNearEmptyTray3;
                case "PaperNearEmptyTray4":
                    return eComDeviceStatusDetail.PaperNearEmptyTray4;
                case "PaperNearEmptyTray5":
                    return eComDeviceStatusDetail.PaperNearEmptyTray5;
                case "PaperNearEmptyTrayPI1":
                    return eComDeviceStatusDetail.PaperNearEmptyTrayPI1;
                case "PaperNearEmptyTrayPI2":
                    return eComDeviceStatusDetail.PaperNearEmptyTrayPI2;
                // The four colour variants of each group are separate labels; matching is on the
                // whole string, so "IuNearLifeCyan" never matches "IuNearLife" or "IuLifeCyan"
                // further down.
                case "IuNearLifeCyan":
                    return eComDeviceStatusDetail.IuNearLifeCyan;
                case "IuNearLifeMagenta":
                    return eComDeviceStatusDetail.IuNearLifeMagenta;
                case "IuNearLifeYellow":
                    return eComDeviceStatusDetail.IuNearLifeYellow;
                case "IuNearLifeBlack":
                    return eComDeviceStatusDetail.IuNearLifeBlack;
                case "TonerNearEmptyCyan":
                    return eComDeviceStatusDetail.TonerNearEmptyCyan;
                case "TonerNearEmptyMagenta":
                    return eComDeviceStatusDetail.TonerNearEmptyMagenta;
                case "TonerNearEmptyYellow":
                    return eComDeviceStatusDetail.TonerNearEmptyYellow;
                case "TonerNearEmptyBlack":
                    return eComDeviceStatusDetail.TonerNearEmptyBlack;
                // "TonerEmptyCyan" and "TonerNearEmptyCyan" differ only by a middle word, and
                // exact matching keeps them apart; a text carrying one never yields the other
                // member.
                case "TonerEmptyCyan":
                    return eComDeviceStatusDetail.TonerEmptyCyan;
                case "TonerEmptyMagenta":
                    return eComDeviceStatusDetail.TonerEmptyMagenta;
                case "TonerEmptyYellow":
                    return eComDeviceStatusDetail.TonerEmptyYellow;
                case "TonerEmptyBlack":
                    return eComDeviceStatusDetail.TonerEmptyBlack;
                case "FuserUnitNearLife":
                    return eComDeviceStatusDetail.FuserUnitNearLife;
                case "TranRollerUnitNearLife":
                    return eComDeviceStatusDetail.TranRollerUnitNearLife;
                case "TranBeltUnitNearLife":
                    return eComDeviceStatusDetail.TranBeltUnitNearLife;
                case "OzonFilterNearLife":
                    return eComDeviceStatusDetail.OzonFilterNearLife;
                case "PunchScrapFullUser":
                    return eComDeviceStatusDetail.PunchScrapFullUser;
                case "PunchScrapFullService":
                    return eComDeviceStatusDetail.PunchScrapFullService;
                case "StapleEmpty":
                    return eComDeviceStatusDetail.StapleEmpty;
                // "StapleEmpty", "StapleEmpty2" and "StapleEmpty3" are three unrelated labels to
                // the switch; no prefix or suffix matching is done, so "StapleEmpty4" yields
                // Unknown.
                case "StapleEmpty2":
                    return eComDeviceStatusDetail.StapleEmpty2;
                case "StapleEmpty3":
                    return eComDeviceStatusDetail.StapleEmpty3;
                case "PrtWarning":
                    return eComDeviceStatusDetail.PrtWarning;
                case "IrWarning":
                    return eComDeviceStatusDetail.IrWarning;
                case "ModemPower":
                    return eComDeviceStatusDetail.ModemPower;
                case "ControllerPower":
                    return eComDeviceStatusDetail.ControllerPower;
                // "ControllerPower", "ControllerPower1" and "ControllerPower2" map to three
                // distinct members; the last of them sits much lower in the list, which is
                // harmless because order does not matter.
                case "ControllerPower1":
                    return eComDeviceStatusDetail.ControllerPower1;
                // The underscore and trailing letter are part of the label, so "PmCounterOver_A"
                // and "PmCounterOver_E" map separately, and "PmCounterOver" or "PmCounterOver_a"
                // yields Unknown.
                case "PmCounterOver_A":
                    return eComDeviceStatusDetail.PmCounterOver_A;
                case "PrinterDoorOpen":
                    return eComDeviceStatusDetail.PrinterDoorOpen;
                case "TonerCartridgeUnsetCyan":
                    return eComDeviceStatusDetail.TonerCartridgeUnsetCyan;
                case "TonerCartridgeUnsetMagenta":
                    return eComDeviceStatusDetail.TonerCartridgeUnsetMagenta;
                case "TonerCartridgeUnsetYellow":
                    return eComDeviceStatusDetail.TonerCartridgeUnsetYellow;
                case "TonerCartridgeUnsetBlack":
                    return eComDeviceStatusDetail.TonerCartridgeUnsetBlack;
                case "PrinterDoorTonerCartridge":
                    return eComDeviceStatusDetail.PrinterDoorTonerCartridge;
                case "SmokeFilterUnitLife":
                    return eComDeviceStatusDetail.SmokeFilterUnitLife;
                case "RemovePaperOnPlaten":
                    return eComDeviceStatusDetail.RemovePaperOnPlaten;
                // The PaperEmpty labels mirror the PaperNearEmpty labels above tray for tray, but
                // each maps only to its own member; neither set is derived from the other.
                case "PaperEmptyManual":
                    return eComDeviceStatusDetail.PaperEmptyManual;
                case "PaperEmptyTray1":
                    return eComDeviceStatusDetail.PaperEmptyTray1;
                case "PaperEmptyTray2":
                    return eComDeviceStatusDetail.PaperEmptyTray2;
                case "PaperEmptyTray3":
                    return eComDeviceStatusDetail.PaperEmptyTray3;
                case "PaperEmptyTray4":
                    return eComDeviceStatusDetail.PaperEmptyTray4;
                case "PaperEmptyTray5":
                    return eComDeviceStatusDetail.PaperEmptyTray5;
                case "PaperEmptyTrayPI1":
                    return eComDeviceStatusDetail.PaperEmptyTrayPI1;
                case "PaperEmptyTrayPI2":
                    return eComDeviceStatusDetail.PaperEmptyTrayPI2;
                // Each ADF label names a single member; a text such as "AdfJam" without a suffix
                // has no case and yields Unknown.
                case "AdfJamTurnOver":
                    return eComDeviceStatusDetail.AdfJamTurnOver;
                case "AdfJamFeed":
                    return eComDeviceStatusDetail.AdfJamFeed;
                case "AdfJamTransfer":
                    return eComDeviceStatusDetail.AdfJamTransfer;
                case "AdfJamMidTray":
                    return eComDeviceStatusDetail.AdfJamMidTray;
                case "AdfJamSingleFeed":
                    return eComDeviceStatusDetail.AdfJamSingleFeed;
                case "AdfJamExit":
                    return eComDeviceStatusDetail.AdfJamExit;
                case "AdfUnsetEject":
                    return eComDeviceStatusDetail.AdfUnsetEject;
                case "AdfUnsetFeed":
                    return eComDeviceStatusDetail.AdfUnsetFeed;
                case "AdfUnsetTransfer":
                    return eComDeviceStatusDetail.AdfUnsetTransfer;
                case "AdfUnsetMidTray":
                    return eComDeviceStatusDetail.AdfUnsetMidTray;
                case "AdfUnsetReverse":
                    return eComDeviceStatusDetail.AdfUnsetReverse;
                case "AdfUnsetSingleFeed":
                    return eComDeviceStatusDetail.AdfUnsetSingleFeed;
                case "TrayUnsetTray1":
                    return eComDeviceStatusDetail.TrayUnsetTray1;
                case "TrayUnsetTray2":
                    return eComDeviceStatusDetail.TrayUnsetTray2;
                case "TrayUnsetTray3":
                    return eComDeviceStatusDetail.TrayUnsetTray3;
                case "TrayUnsetTray4":
                    return eComDeviceStatusDetail.TrayUnsetTray4;
                case "TrayUnsetLct":
                    return eComDeviceStatusDetail.TrayUnsetLct;
                case "OhpLengthFeedDisable":
                    return eComDeviceStatusDetail.OhpLengthFeedDisable;
                case "HddFull":
                    return eComDeviceStatusDetail.HddFull;
                case "BoxAccessCheckError":
                    return eComDeviceStatusDetail.BoxAccessCheckError;
                // Feed-jam labels cover Tray1 to Tray5, Manual, Lcc and Duplex as whole strings; a
                // tray label outside that list gives Unknown, not a nearest match.
                case "PrinterJamFeedTray1":
                    return eComDeviceStatusDetail.PrinterJamFeedTray1;
                case "PrinterJamFeedTray2":
                    return eComDeviceStatusDetail.PrinterJamFeedTray2;
                case "PrinterJamFeedTray3":
                    return eComDeviceStatusDetail.PrinterJamFeedTray3;
                case "PrinterJamFeedTray4":
                    return eComDeviceStatusDetail.PrinterJamFeedTray4;
                case "PrinterJamFeedTrayManual":
                    return eComDeviceStatusDetail.PrinterJamFeedTrayManual;
                case "PrinterJamFeedTrayLcc":
                    return eComDeviceStatusDetail.PrinterJamFeedTrayLcc;
                case "PrinterJamFeedTray5":
                    return eComDeviceStatusDetail.PrinterJamFeedTray5;
                case "PrinterJamFeedTrayDuplex":
                    return eComDeviceStatusDetail.PrinterJamFeedTrayDuplex;
                case "PrinterJamVTransfer":
                    return eComDeviceStatusDetail.PrinterJamVTransfer;
                case "PrinterJam2ndTransfer":
                    return eComDeviceStatusDetail.PrinterJam2ndTransfer;
                case "PrinterJamFuser":
                    return eComDeviceStatusDetail.PrinterJamFuser;
                case "PrinterJamPaperEject":
                    return eComDeviceStatusDetail.PrinterJamPaperEject;
                case "PrinterJamDuplexTransfer":
                    return eComDeviceStatusDetail.PrinterJamDuplexTransfer;
                case "PrinterJamTransTray5":
                    return eComDeviceStatusDetail.PrinterJamTransTray5;
                case "PrinterJamHTransTray3Tray4":
                    return eComDeviceStatusDetail.PrinterJamHTransTray3Tray4;
                case "PrinterJamMRollerTray3Tray4":
                    return eComDeviceStatusDetail.PrinterJamMRollerTray3Tray4;
                case "PrinterJamOptionTransfer":
                    return eComDeviceStatusDetail.PrinterJamOptionTransfer;
                case "PrinterJamOptionEject":
                    return eComDeviceStatusDetail.PrinterJamOptionEject;
                case "PrinterJamPaperReamEject":
                    return eComDeviceStatusDetail.PrinterJamPaperReamEject;
                case "PrinterJamFolder":
                    return eComDeviceStatusDetail.PrinterJamFolder;
                case "PrinterJamStaple":
                    return eComDeviceStatusDetail.PrinterJamStaple;
                case "PrinterJamFns":
                    return eComDeviceStatusDetail.PrinterJamFns;
                // "TonerEmptyStopYellow" is a label of its own, distinct from "TonerEmptyYellow";
                // the added word means neither text matches the other's case.
                case "TonerEmptyStopYellow":
                    return eComDeviceStatusDetail.TonerEmptyStopYellow;
                case "TonerEmptyStopMagenta":
                    return eComDeviceStatusDetail.TonerEmptyStopMagenta;
                case "TonerEmptyStopCyan":
                    return eComDeviceStatusDetail.TonerEmptyStopCyan;
                case "TonerEmptyStopBlack":
                    return eComDeviceStatusDetail.TonerEmptyStopBlack;
                case "SizeChanged":
                    return eComDeviceStatusDetail.SizeChanged;
                case "KindChanged":
                    return eComDeviceStatusDetail.KindChanged;
                case "ControllerPower2":
                    return eComDeviceStatusDetail.ControllerPower2;
                case "PrinterUnsetTray5":
                    return eComDeviceStatusDetail.PrinterUnsetTray5;
                case "PrinterUnsetFront":
                    return eComDeviceStatusDetail.PrinterUnsetFront;
                case "PrinterUnsetTrans":
                    return eComDeviceStatusDetail.PrinterUnsetTrans;
                case "PrinterUnsetManual":
                    return eComDeviceStatusDetail.PrinterUnsetManual;
                case "PrinterUnsetLccHTrans":
                    return eComDeviceStatusDetail.PrinterUnsetLccHTrans;
                case "PrinterUnsetLeft":
                    return eComDeviceStatusDetail.PrinterUnsetLeft;
                case "PrinterUnsetFuser":
                    return eComDeviceStatusDetail.PrinterUnsetFuser;
                case "PrinterUnsetRight":
                    return eComDeviceStatusDetail.PrinterUnsetRight;
                case "PrinterUnsetDuplex":
                    return eComDeviceStatusDetail.PrinterUnsetDuplex;
                case "PrinterUnsetFeed":
                    return eComDeviceStatusDetail.PrinterUnsetFeed;
                case "PrinterUnsetLevelTransfer":
                    return eComDeviceStatusDetail.PrinterUnsetLevelTransfer;
                case "PrinterUnsetOptionTransfer":
                    return eComDeviceStatusDetail.PrinterUnsetOptionTransfer;
                // Bare "Unset" is matched as a whole label and does not act as a prefix, so texts
                // like "UnsetTray1" still reach the default and yield Unknown.
                case "Unset":
                    return eComDeviceStatusDetail.Unset;
                case "IuLifeYellow":
                    return eComDeviceStatusDetail.IuLifeYellow;
                case "IuLifeMagenta":
                    return eComDeviceStatusDetail.IuLifeMagenta;
                case "IuLifeCyan":
                    return eComDeviceStatusDetail.IuLifeCyan;
                case "IuLifeBlack":
                    return eComDeviceStatusDetail.IuLifeBlack;
                case "TransCleanerUnitLife":
                    return eComDeviceStatusDetail.TransCleanerUnitLife;
                case "FuserUnitLife":
                    return eComDeviceStatusDetail.FuserUnitLife;
                case "TonerBottoleUnsetYellow":
                    return eComDeviceStatusDetail.TonerBottoleUnsetYellow;
                case "TonerBottoleUnsetMagenta":
                    return eComDeviceStatusDetail.TonerBottoleUnsetMagenta;
                case "TonerBottoleUnsetCyan":
                    return eComDeviceStatusDetail.TonerBottoleUnsetCyan;
                case "TonerBottoleUnsetBlack":
                    return eComDeviceStatusDetail.TonerBottoleUnsetBlack;
                case "IuUnsetYellow":
                    return eComDeviceStatusDetail.IuUnsetYellow;
                case "IuUnsetMagenta":
                    return eComDeviceStatusDetail.IuUnsetMagenta;
                case "IuUnsetCyan":
                    return eComDeviceStatusDetail.IuUnsetCyan;
                case "IuUnsetBlack":
                    return eComDeviceStatusDetail.IuUnsetBlack;
                case "IuMissetYellow":
                    return eComDeviceStatusDetail.IuMissetYellow;
                case "IuMissetMagenta":
                    return eComDeviceStatusDetail.IuMissetMagenta;
                case "IuMissetCyan":
                    return eComDeviceStatusDetail.IuMissetCyan;
                case "IuMissetBlack":
                    return eComDeviceStatusDetail.IuMissetBlack;
                case "TransBeltUnitUnset":
                    return eComDeviceStatusDetail.TransBeltUnitUnset;
                case "FuserUnitUnset":
                    return eComDeviceStatusDetail.FuserUnitUnset;
                case "UsedTonerBottleFull":
                    return eComDeviceStatusDetail.UsedTonerBottleFull;
                case "RemovePaperOnFinisherTray":
                    return eComDeviceStatusDetail.RemovePaperOnFinisherTray;
                case "PulloutPaperlOnManualTray":
                    return eComDeviceStatusDetail.PulloutPaperlOnManualTray;
                case "TransRollerUnitLifeService":
                    return eComDeviceStatusDetail.TransRollerUnitLifeService;
                case "OzonFilterLifeService":
                    return eComDeviceStatusDetail.OzonFilterLifeService;
                case "TransBeltUnitLife":
                    return eComDeviceStatusDetail.TransBeltUnitLife;
                case "PmCounterOver_E":
                    return eComDeviceStatusDetail.PmCounterOver_E;
                // "PrinterFatal" and "PrinterComm" are separate labels from the printer status
                // method's "Fatal"; this method does not accept "Fatal" and returns Unknown for
                // it.
                case "PrinterFatal":
                    return eComDeviceStatusDetail.PrinterFatal;
                case "ScannerFatal":
                    return eComDeviceStatusDetail.ScannerFatal;
                case "PrinterComm":
                    return eComDeviceStatusDetail.PrinterComm;
                case "ScannerComm":
                    return eComDeviceStatusDetail.ScannerComm;
                // The text "Ready" is also accepted by StrToDevicePrinterStatus and
                // StrToDeviceScannerStatus, and each method turns it into a member of its own
                // enum, so the method the caller picks decides the resulting type.
                case "Ready":
                    return eComDeviceStatusDetail.Ready;
                // Any text with no case above ends here instead of throwing. A newly seen label
                // therefore shows up as Unknown until a matching case is added.
                default:
                    return eComDeviceStatusDetail.Unknown;
            }
        }

        /// <summary>
        /// Accepts exactly seven labels (Attention, Caution, Error1, Error2, Fatal, NotReady,
        /// Ready), the same set as StrToDeviceScannerStatus, but returns eDevicePrinterStatus. The
        /// two results are different types and cannot be swapped at a call site without a cast.
        /// Unmatched or null text yields Unknown.
        /// </summary>
        public static eDevicePrinterStatus StrToDevicePrinterStatus(string sValue)
        {
            switch (sValue)
            {
                case "Attention":
                    return eDevicePrinterStatus.Attention;
                case "Caution":
                    return eDevicePrinterStatus.Caution;
                // "Error1" and "Error2" are matched whole, so "Error", "error1" or "Error3" yields
                // Unknown rather than a nearby error member.
                case "Error1":
                    return eDevicePrinterStatus.Error1;
                case "Error2":
                    return eDevicePrinterStatus.Error2;
                case "Fatal":
                    return eDevicePrinterStatus.Fatal;
                case "NotReady":
                    return eDevicePrinterStatus.NotReady;
                case "Ready":
                    return eDevicePrinterStatus.Ready;
                // Unknown is the only result for text outside the seven labels; there is no label
                // "Unknown" here, so that text also yields Unknown through this branch.
                default:
                    return eDevicePrinterStatus.Unknown;
            }
        }

        /// <summary>
        /// Same seven labels and the same fallback as StrToDevicePrinterStatus, returning
        /// eDeviceScannerStatus instead. For example, "NotReady" yields
        /// eDeviceScannerStatus.NotReady and "Not Ready" yields Unknown.
        /// </summary>
        public static eDeviceScannerStatus StrToDeviceScannerStatus(string sValue)
        {
            switch (sValue)
            {
                case "Attention":
                    return eDeviceScannerStatus.Attention;
                case "Caution":
                    return eDeviceScannerStatus.Caution;
                case "Error1":
                    return eDeviceScannerStatus.Error1;
                case "Error2":
                    return eDeviceScannerStatus.Error2;
                case "Fatal":
                    return eDeviceScannerStatus.Fatal;
                case "NotReady":
                    return eDeviceScannerStatus.NotReady;
                case "Ready":
                    return eDeviceScannerStatus.Ready;
                default:
                    return eDeviceScannerStatus.Unknown;
            }
        }

        /// <summary>
        /// Only the exact texts "Off" and "On" are recognized. "on", "ON", "true", "1", "" and null
        /// all give Unknown, so the result is three-valued rather than a boolean.
        /// </summary>
        public static eComOnOffEnabled StrToComOnOffEnabled(string sValue)
        {
            switch (sValue)
            {
                case "Off":
                    return eComOnOffEnabled.Off;
                case "On":
                    return eComOnOffEnabled.On;
                default:
                    return eComOnOffEnabled.Unknown;
            }
        }



        /// <summary>
        /// Unlike most converters here, this one has two distinct fallbacks. The literal text
        /// "Unknown" maps to Unknown, while any other unmatched text, including null and "", maps
        /// to Undefined. That lets a caller tell a label that named Unknown apart from text that
        /// matched nothing.
        /// </summary>
        public static eComJobType StrToComJobType(string sValue)
        {
            switch (sValue)
            {
                case "Print":
                    return eComJobType.Print;
                case "FaxSend":
                    return eComJobType.FaxSend;
                case "FaxReceive":
                    return eComJobType.FaxReceive;
                case "Scan":
                    return eComJobType.Scan;
                case "Copy":
                    return eComJobType.Copy;
                case "Box":
                    return eComJobType.Box;
                case "EmailReceive":
                    return eComJobType.EmailReceive;
                case "Twain":
                    return eComJobType.Twain;
                case "Send":
                    return eComJobType.Send;
                // "All" is matched as an ordinary label and returns the single member All; no
                // combining of the other job types is done here.
                case "All":
                    return eComJobType.All;
                // This explicit case is what separates Unknown from Undefined: without it,
                // "Unknown" would fall to the default and become Undefined.
                case "Unknown":
                    return eComJobType.Unknown;
                // Reached for null, "", a misspelt label or a different casing; for example,
                // "print" yields Undefined, not Print.
                default:
                    return eComJobType.Undefined;
            }
        }

        /// <summary>
        /// Maps a send-mode label to eComSendMode. "None" is a real label that yields None, which
        /// differs from the Unknown fallback, so "None" gives None while "none" or "" gives
        /// Unknown.
        /// </summary>
        public static eComSendMode StrToComSendMode(string sValue)
        {
            switch (sValue)
            {
                case "Email":
                    return eComSendMode.Email;
                case "Smb":
                    return eComSendMode.Smb;
                case "Box":
                    return eComSendMode.Box;
                case "Ifax":
                    return eComSendMode.Ifax;
                case "Fax":
                    return eComSendMode.Fax;
                // "Abbr" is also a label in StrToSendDestinationKind; each method maps it into its
                // own enum, and the two results are unrelated values of different types.
                case "Abbr":
                    return eComSendMode.Abbr;
                case "GroupAbbr":
                    return eComSendMode.GroupAbbr;
                case "UniversalSend":
                    return eComSendMode.UniversalSend;
                case "Ftp":
                    return eComSendMode.Ftp;
                case "None":
                    return eComSendMode.None;
                case "SipFax":
                    return eComSendMode.SipFax;
                case "IPAddressFax":
                    return eComSendMode.IPAddressFax;
                case "WebDav":
                    return eComSendMode.WebDav;
                // Unmatched, null or differently cased text yields Unknown; there is no separate
                // Undefined here as in StrToComJobType.
                default:
                    return eComSendMode.Unknown;
            }
        }

        /// <summary>
        /// Maps a job status label to eComJobStatus by exact match. "End" is also a label of
        /// StrToComJobResult and "Receiving" of several fax and input methods; each call resolves
        /// only within its own enum.
        /// </summary>
        public static eComJobStatus StrToComJobStatus(string sValue)
        {
            switch (sValue)
            {
                case "Create":
                    return eComJobStatus.Create;
                case "End":
                    return eComJobStatus.End;
                case "Scanning":
                    return eComJobStatus.Scanning;
                // "PauseScanning" and "PauseDividedScanning" are separate labels; the extra word
                // means "PauseDividedScanning" never matches the shorter case, and vice versa.
                case "PauseScanning":
                    return eComJobStatus.PauseScanning;
                case "PauseDividedScanning":
                    return eComJobStatus.PauseDividedScanning;
                case "ErrorScanning":
                    return eComJobStatus.ErrorScanning;
                case "Printing":
                    return eComJobStatus.Printing;
                case "PausePrinting":
                    return eComJobStatus.PausePrinting;
                case "WaitPrinting":
                    return eComJobStatus.WaitPrinting;
                case "ErrorPrinting":
                    return eComJobStatus.ErrorPrinting;
                case "PendPrinting":
                    return eComJobStatus.PendPrinting;
                case "MemorySaving":
                    return eComJobStatus.MemorySaving;
                case "Receiving":
                    return eComJobStatus.Receiving;
                case "Sending":
                    return eComJobStatus.Sending;
                case "WaitSending":
                    return eComJobStatus.WaitSending;
                case "Dialing":
                    return eComJobStatus.Dialing;
                case "TimerWaitSending":
                    return eComJobStatus.TimerWaitSending;
                case "WaitRedialing":
                    return eComJobStatus.WaitRedialing;
                case "Deleting":
                    return eComJobStatus.Deleting;
                // Unmatched or null text yields Unknown.
                default:
                    return eComJobStatus.Unknown;
            }
        }

        /// <summary>
        /// Maps an output tray label to eComOutputTrayID. Matching is exact, so "MailBin10" matches
        /// only its own case and is not mistaken for "MailBin1", and "MailBin11" yields Unknown.
        /// </summary>
        public static eComOutputTrayID StrToComOutputTrayID(string sValue)
        {
            switch (sValue)
            {
                // "Auto" and "StackerAuto" are different labels; "Auto" as text yields Auto only,
                // and "StackerAuto" must arrive in full.
                case "Auto":
                    return eComOutputTrayID.Auto;
                case "StandardTray":
                    return eComOutputTrayID.StandardTray;
                case "Tray1st":
                    return eComOutputTrayID.Tray1st;
                case "Tray2nd":
                    return eComOutputTrayID.Tray2nd;
                case "Tray3rd":
                    return eComOutputTrayID.Tray3rd;
                case "ProcessingTray":
                    return eComOutputTrayID.ProcessingTray;
                case "ElevatorTray":
                    return eComOutputTrayID.ElevatorTray;
                case "SaddleTray":
                    return eComOutputTrayID.SaddleTray;
                case "MainTray":
                    return eComOutputTrayID.MainTray;
                case "SubTray":
                    return eComOutputTrayID.SubTray;
                case "BookletTray":
                    return eComOutputTrayID.BookletTray;
                case "MailBin1":
                    return eComOutputTrayID.MailBin1;
                case "MailBin2":
                    return eComOutputTrayID.MailBin2;
                case "MailBin3":
                    return eComOutputTrayID.MailBin3;
                case "MailBin4":
                    return eComOutputTrayID.MailBin4;
                case "MailBin5":
                    return eComOutputTrayID.MailBin5;
                case "MailBin6":
                    return eComOutputTrayID.MailBin6;
                // The "_CBFN" suffix is part of the label: "Tray1st_CBFN" yields Tray1st_CBFN
                // while "Tray1st" yields Tray1st, and neither is derived from the other.
                case "Tray1st_CBFN":
                    return eComOutputTrayID.Tray1st_CBFN;
                case "Tray2nd_CBFN":
                    return eComOutputTrayID.Tray2nd_CBFN;
                case "Tray3rd_CBFN":
                    return eComOutputTrayID.Tray3rd_CBFN;
                case "MailBin7":
                    return eComOutputTrayID.MailBin7;
                case "MailBin8":
                    return eComOutputTrayID.MailBin8;
                case "MailBin9":
                    return eComOutputTrayID.MailBin9;
                case "MailBin10":
                    return eComOutputTrayID.MailBin10;
                case "LcStacker1MainTray":
                    return eComOutputTrayID.LcStacker1MainTray;
                case "LcStacker1SubTray":
                    return eComOutputTrayID.LcStacker1SubTray;
                case "LcStacker2MainTray":
                    return eComOutputTrayID.LcStacker2MainTray;
                case "LcStacker2SubTray":
                    return eComOutputTrayID.LcStacker2SubTray;
                case "PunchFoldMainTray":
                    return eComOutputTrayID.PunchFoldMainTray;
                case "PunchFoldSubTray":
                    return eComOutputTrayID.PunchFoldSubTray;
                case "SaddleTrimmerSubTray":
                    return eComOutputTrayID.SaddleTrimmerSubTray;
                case "StaplerMainTray":
                    return eComOutputTrayID.StaplerMainTray;
                case "StaplerSubTray":
                    return eComOutputTrayID.StaplerSubTray;
                case "PunchFoldMultiTray":
                    return eComOutputTrayID.PunchFoldMultiTray;
                case "SaddleTrimmerFoldTray":
                    return eComOutputTrayID.SaddleTrimmerFoldTray;
                case "SaddleTrimmerCenterFoldTray":
                    return eComOutputTrayID.SaddleTrimmerCenterFoldTray;
                case "StackerAuto":
                    return eComOutputTrayID.StackerAuto;
                case "PerfectBinderBookletTray":
                    return eComOutputTrayID.PerfectBinderBookletTray;
                case "PerfectBinderSubTray":
                    return eComOutputTrayID.PerfectBinderSubTray;
                // Unmatched, null or differently cased text yields Unknown.
                default:
                    return eComOutputTrayID.Unknown;
            }
        }

        /// <summary>
        /// Accepts "Both", "None", "Line1" and "Line2"; anything else, including null, "" and
        /// "line1", yields Unknown. The separate StrTo method further down accepts only "Both" for
        /// the same enum.
        /// </summary>
        public static eJobLine StrToJobLine(string sValue)
        {
            switch (sValue)
            {
                case "Both":
                    return eJobLine.Both;
                case "None":
                    return eJobLine.None;
                case "Line1":
                    return eJobLine.Line1;
                case "Line2":
                    return eJobLine.Line2;
                default:
                    return eJobLine.Unknown;
            }
        }

        /// <summary>
        /// Maps a destination-kind label to eSendDestinationKind, with Unknown for unmatched or
        /// null text. For example, "Group" yields Group and "GroupAbbr", a label of
        /// StrToComSendMode, yields Unknown here.
        /// </summary>
        public static eSendDestinationKind StrToSendDestinationKind(string sValue)
        {
            switch (sValue)
            {
                case "Abbr":
                    return eSendDestinationKind.Abbr;
                case "Group":
                    return eSendDestinationKind.Group;
                case "Program":
                    return eSendDestinationKind.Program;
                case "Temporary":
                    return eSendDestinationKind.Temporary;
                case "Direct":
                    return eSendDestinationKind.Direct;
                default:
                    return eSendDestinationKind.Unknown;
            }
        }

        /// <summary>
        /// Maps a job result label to eComJobResult. "End" and "AbnormalEnd" are separate whole
        /// labels, and "NotJob" is an ordinary label, not a fallback. Only unmatched or null text
        /// yields Unknown.
        /// </summary>
        public static eComJobResult StrToComJobResult(string sValue)
        {
            switch (sValue)
            {
                case "End":
                    return eComJobResult.End;
                case "AbnormalEnd":
                    return eComJobResult.AbnormalEnd;
                case "Delete":
                    return eComJobResult.Delete;
                case "SendTo":
                    return eComJobResult.SendTo;
                case "UserCanceled":
                    return eComJobResult.UserCanceled;
                case "NotJob":
                    return eComJobResult.NotJob;
                default:
                    return eComJobResult.Unknown;
            }
        }

        /// <summary>
        /// Maps a job delete-cause label to eJobDeleteCause. "None" yields None, distinct from the
        /// Unknown fallback. "PrinterDoorOpen" and "Fatal" appear as labels in other methods too,
        /// but here they resolve to eJobDeleteCause members only.
        /// </summary>
        public static eJobDeleteCause StrToJobDeleteCause(string sValue)
        {
            switch (sValue)
            {
                case "None":
                    return eJobDeleteCause.None;
                case "Fatal":
                    return eJobDeleteCause.Fatal;
                case "MemOver":
                    return eJobDeleteCause.MemOver;
                case "AdfOpen":
                    return eJobDeleteCause.AdfOpen;
                case "TotalCounterOff":
                    return eJobDeleteCause.TotalCounterOff;
                case "KeyCounterOff":
                    return eJobDeleteCause.KeyCounterOff;
                case "ServiceModeEntry":
                    return eJobDeleteCause.ServiceModeEntry;
                case "MainPowerOff":
                    return eJobDeleteCause.MainPowerOff;
                case "SubPowerOff":
                    return eJobDeleteCause.SubPowerOff;
                case "Sleep":
                    return eJobDeleteCause.Sleep;
                case "AccountIDError":
                    return eJobDeleteCause.AccountIDError;
                case "AccountIDDisable":
                    return eJobDeleteCause.AccountIDDisable;
                case "FrontCoverOpen":
                    return eJobDeleteCause.FrontCoverOpen;
                case "OutOfSupportFile":
                    return eJobDeleteCause.OutOfSupportFile;
                case "AttachedFileError":
                    return eJobDeleteCause.AttachedFileError;
                case "WorkRamMemoryOver":
                    return eJobDeleteCause.WorkRamMemoryOver;
                case "EmulationError":
                    return eJobDeleteCause.EmulationError;
                case "TimerOutError":
                    return eJobDeleteCause.TimerOutError;
                case "ServerConnectError":
                    return eJobDeleteCause.ServerConnectError;
                case "LoginError":
                    return eJobDeleteCause.LoginError;
                case "FolderNameError":
                    return eJobDeleteCause.FolderNameError;
                case "ServerDiscFull":
                    return eJobDeleteCause.ServerDiscFull;
                case "TransferError":
                    return eJobDeleteCause.TransferError;
                case "DataSizeError":
                    return eJobDeleteCause.DataSizeError;
                case "ProtocolError":
                    return eJobDeleteCause.ProtocolError;
                case "HDDOverView":
                    return eJobDeleteCause.HDDOverView;
                case "AutoDelete":
                    return eJobDeleteCause.AutoDelete;
                case "MdnError":
                    return eJobDeleteCause.MdnError;
                case "DsnError":
                    return eJobDeleteCause.DsnError;
                case "Talking":
                    return eJobDeleteCause.Talking;
                case "NotResponse":
                    return eJobDeleteCause.NotResponse;
                case "NotAccept":
                    return eJobDeleteCause.NotAccept;
                case "FaxImageInitialize":
                    return eJobDeleteCause.FaxImageInitialize;
                case "FaxFileFormat":
                    return eJobDeleteCause.FaxFileFormat;
                case "DocSizeMixError":
                    return eJobDeleteCause.DocSizeMixError;
                // "AdfJam" is accepted here as a whole label, whereas StrToComDeviceStatusDetail
                // has only suffixed ADF jam labels and returns Unknown for "AdfJam".
                case "AdfJam":
                    return eJobDeleteCause.AdfJam;
                case "PrinterDoorOpen":
                    return eJobDeleteCause.PrinterDoorOpen;
                case "BoxEntryOver":
                    return eJobDeleteCause.BoxEntryOver;
                case "DocEntryOver":
                    return eJobDeleteCause.DocEntryOver;
                case "PageEntryOver":
                    return eJobDeleteCause.PageEntryOver;
                case "LongSizePrintMode":
                    return eJobDeleteCause.LongSizePrintMode;
                case "NonAddress":
                    return eJobDeleteCause.NonAddress;
                case "NoFrequency":
                    return eJobDeleteCause.NoFrequency;
                case "UnexpectedError":
                    return eJobDeleteCause.UnexpectedError;
                case "SmimeCertValidity":
                    return eJobDeleteCause.SmimeCertValidity;
                case "SmimeVerify":
                    return eJobDeleteCause.SmimeVerify;
                case "SmimeMultipart":
                    return eJobDeleteCause.SmimeMultipart;
                case "SmimeUnmatchedCert":
                    return eJobDeleteCause.SmimeUnmatchedCert;
                case "SmimeUnmatchedMailAddress":
                    return eJobDeleteCause.SmimeUnmatchedMailAddress;
                case "SmimeErrPrint":
                    return eJobDeleteCause.SmimeErrPrint;
                case "PdfBoxAdd":
                    return eJobDeleteCause.PdfBoxAdd;
                case "PdfAnalizeError":
                    return eJobDeleteCause.PdfAnalizeError;
                case "PdfPasswordError":
                    return eJobDeleteCause.PdfPasswordError;
                case "PdfModeError":
                    return eJobDeleteCause.PdfModeError;
                case "OHPColorModeError":
                    return eJobDeleteCause.OHPColorModeError;
                case "FromAddrErr":
                    return eJobDeleteCause.FromAddrErr;
                case "ImageLogErr":
                    return eJobDeleteCause.ImageLogErr;
                // Unmatched, null or differently cased text yields Unknown.
                default:
                    return eJobDeleteCause.Unknown;
            }
        }

        /// <summary>
        /// Maps a force-end cause label to eJobForceEndCause. "None" yields None and unmatched or
        /// null text yields Unknown. Labels such as "StapleSizeNG" and "StaplePunchSizeNG" are
        /// matched whole, so neither matches the other.
        /// </summary>
        public static eJobForceEndCause StrToJobForceEndCause(string sValue)
        {
            switch (sValue)
            {
                case "None":
                    return eJobForceEndCause.None;
                case "StapleSizeNG":
                    return eJobForceEndCause.StapleSizeNG;
                case "PunchSizeNG":
                    return eJobForceEndCause.PunchSizeNG;
                case "FolderSizeNG":
                    return eJobForceEndCause.FolderSizeNG;
                case "StapleDirNG":
                    return eJobForceEndCause.StapleDirNG;
                case "PunchDirNG":
                    return eJobForceEndCause.PunchDirNG;
                case "StapleMediaNG":
                    return eJobForceEndCause.StapleMediaNG;
                case "StapleOver":
                    return eJobForceEndCause.StapleOver;
                case "StapleWidthMix":
                    return eJobForceEndCause.StapleWidthMix;
                case "StapleSeparate":
                    return eJobForceEndCause.StapleSeparate;
                case "PunchMediaNG":
                    return eJobForceEndCause.PunchMediaNG;
                case "OthersModeCancel":
                    return eJobForceEndCause.OthersModeCancel;
                case "FaxSizeOver":
                    return eJobForceEndCause.FaxSizeOver;
                case "FaxPageOver":
                    return eJobForceEndCause.FaxPageOver;
                case "FaxFileOver":
                    return eJobForceEndCause.FaxFileOver;
                case "FaxPowerOff":
                    return eJobForceEndCause.FaxPowerOff;
                case "SeparatePrint":
                    return eJobForceEndCause.SeparatePrint;
                case "FoldOver":
                    return eJobForceEndCause.FoldOver;
                case "StaplePunchSizeNG":
                    return eJobForceEndCause.StaplePunchSizeNG;
                case "FaceupSizeNG":
                    return eJobForceEndCause.FaceupSizeNG;
                case "OffsetSizeNG":
                    return eJobForceEndCause.OffsetSizeNG;
                case "FoldMediaNG":
                    return eJobForceEndCause.FoldMediaNG;
                case "ForceBlackPrint":
                    return eJobForceEndCause.ForceBlackPrint;
                case "StapleUnitOff":
                    return eJobForceEndCause.StapleUnitOff;
                case "PunchUnitOff":
                    return eJobForceEndCause.PunchUnitOff;
                case "FoldUnitOff":
                    return eJobForceEndCause.FoldUnitOff;
                case "ZFoldUnitOff":
                    return eJobForceEndCause.ZFoldUnitOff;
                case "CrossFeedNG":
                    return eJobForceEndCause.CrossFeedNG;
                // Any text with no case above, for example "StapleSizeng" with different casing,
                // yields Unknown.
                default:
                    return eJobForceEndCause.Unknown;
            }
        }

        /// <summary>
        /// Maps a job status detail label to eJobStatusDetail. It is the only converter here that
        /// gives the empty string a meaning of its own. Apart from that, it behaves like the
        /// others: exact, case-sensitive labels, with Unknown for anything unmatched.
        /// </summary>
        public static eJobStatusDetail StrToJobStatusDetail(string sValue)
        {
            // Checked before the switch. An empty string yields CautionDocReturnNum1, the same
            // member as that label's own case. null is not equal to "" under string equality, so
            // null skips this branch and ends at Unknown in the switch.
            if (sValue == "")
            {
                return eJobStatusDetail.CautionDocReturnNum1;
            }

            // From here on, "" can no longer occur, so only the labels below and the Unknown
            // fallback are possible results.
            switch (sValue)
            {
                case "CautionDocReturnNum1":
                    return eJobStatusDetail.CautionDocReturnNum1;
                case "CautionApsNoPaper":
                    return eJobStatusDetail.CautionApsNoPaper;
                case "CautionPaperEmpty":
                    return eJobStatusDetail.CautionPaperEmpty;
                case "CautionOhpPaperEmpty":
                    return eJobStatusDetail.CautionOhpPaperEmpty;
                case "ErrorPaperEmpty":
                    return eJobStatusDetail.ErrorPaperEmpty;
                case "ErrorDupPaperError":
                    return eJobStatusDetail.ErrorDupPaperError;
                case "ErrorDocSizeDetectErrorAms":
                    return eJobStatusDetail.ErrorDocSizeDetectErrorAms;
                case "ErrorDocSizeDetectErrorAps":
                    return eJobStatusDetail.ErrorDocSizeDetectErrorAps;
                case "ErrorDocSizeDetectErrorOthers":
                    return eJobStatusDetail.ErrorDocSizeDetectErrorOthers;
                case "ErrorDocSizeDetectErrorScan":
                    return eJobStatusDetail.ErrorDocSizeDetectErrorScan;
                case "ErrorPrintPaperError":
                    return eJobStatusDetail.ErrorPrintPaperError;
                case "ErrorAmsMagError":
                    return eJobStatusDetail.ErrorAmsMagError;
                case "ErrorAmsDirectionError":
                    return eJobStatusDetail.ErrorAmsDirectionError;
                case "ErrorDocReturnNum2":
                    return eJobStatusDetail.ErrorDocReturnNum2;
                case "ErrorStapleEmpty":
                    return eJobStatusDetail.ErrorStapleEmpty;
                case "CautionStapleOver":
                    return eJobStatusDetail.CautionStapleOver;
                // "CautionStapleWidthMix_S" and "CautionStapleWidthMix" are distinct labels; the
                // suffix must be present, with the same casing, to get the _S member.
                case "CautionStapleWidthMix_S":
                    return eJobStatusDetail.CautionStapleWidthMix_S;
                case "CautionStapleWidthMix":
                    return eJobStatusDetail.CautionStapleWidthMix;
                case "CautionStaplePaperSizeError":
                    return eJobStatusDetail.CautionStaplePaperSizeError;
                case "CautionStaplePaperKindError":
                    return eJobStatusDetail.CautionStaplePaperKindError;
                case "CautionSaddlePaperSizeError":
                    return eJobStatusDetail.CautionSaddlePaperSizeError;
                case "CautionSaddlePaperKindError":
                    return eJobStatusDetail.CautionSaddlePaperKindError;
                case "CautionPunchPaperSizeError":
                    return eJobStatusDetail.CautionPunchPaperSizeError;
                case "CautionPunchPaperKindError":
                    return eJobStatusDetail.CautionPunchPaperKindError;
                case "CautionStapleDirectionError":
                    return eJobStatusDetail.CautionStapleDirectionError;
                case "CautionPunchDirectionError":
                    return eJobStatusDetail.CautionPunchDirectionError;
                case "ErrorKeyCounterUnset":
                    return eJobStatusDetail.ErrorKeyCounterUnset;
                case "ErrorMagCardUnset":
                    return eJobStatusDetail.ErrorMagCardUnset;
                case "ErrorOutOfMoney2":
                    return eJobStatusDetail.ErrorOutOfMoney2;
                case "ErrorFullColorTrackTotalLimit":
                    return eJobStatusDetail.ErrorFullColorTrackTotalLimit;
                case "ErrorBlackTrackTotalLimit":
                    return eJobStatusDetail.ErrorBlackTrackTotalLimit;
                case "ErrorTrackTotalLimit":
                    return eJobStatusDetail.ErrorTrackTotalLimit;
                case "ErrorFullColorUserTotalLimit":
                    return eJobStatusDetail.ErrorFullColorUserTotalLimit;
                case "ErrorBlackUserTotalLimit":
                    return eJobStatusDetail.ErrorBlackUserTotalLimit;
                case "ErrorUserTotalLimit":
                    return eJobStatusDetail.ErrorUserTotalLimit;
                case "ErrorPunchScrapsFullUser":
                    return eJobStatusDetail.ErrorPunchScrapsFullUser;
                case "ErrorPunchScrapsFullService":
                    return eJobStatusDetail.ErrorPunchScrapsFullService;
                case "ErrorBinOver":
                    return eJobStatusDetail.ErrorBinOver;
                case "ErrorLusterCopyPaperError":
                    return eJobStatusDetail.ErrorLusterCopyPaperError;
                case "ErrorEnvelopePaperError":
                    return eJobStatusDetail.ErrorEnvelopePaperError;
                case "ErrorApsNoPaperSize":
                    return eJobStatusDetail.ErrorApsNoPaperSize;
                case "ErrorMultiPageEnlargeMagErrorImage":
                    return eJobStatusDetail.ErrorMultiPageEnlargeMagErrorImage;
                case "ErrorMultiPageEnlargeMagErrorPaper":
                    return eJobStatusDetail.ErrorMultiPageEnlargeMagErrorPaper;
                case "ErrorEjectPaperInSingleMan":
                    return eJobStatusDetail.ErrorEjectPaperInSingleMan;
                case "ErrorSetAdfDocReq":
                    return eJobStatusDetail.ErrorSetAdfDocReq;
                case "ErrorBoxOver":
                    return eJobStatusDetail.ErrorBoxOver;
                case "ErrorBoxDocumentOver":
                    return eJobStatusDetail.ErrorBoxDocumentOver;
                // "OtherError" is an ordinary label with its own member and is not the fallback;
                // unmatched text still yields Unknown, not OtherError.
                case "OtherError":
                    return eJobStatusDetail.OtherError;
                // Reached by null, by text differing only in case, and by any label not listed
                // above.
                default:
                    return eJobStatusDetail.Unknown;
            }
        }

        /// <summary>
        /// Maps an input status label to eJobInputStatus, using the same two-fallback scheme as
        /// StrToComJobType. The literal "Unknown" yields Unknown, while null, "" and any other
        /// unmatched text yields Undefined. For example, "ScanningDone" gives ScanningDone and
        /// "scanningdone" gives Undefined.
        /// </summary>
        public static eJobInputStatus StrToJobInputStatus(string sValue)
        {
            switch (sValue)
            {
                // This case keeps the text "Unknown" from falling through to Undefined.
                case "Unknown":
                    return eJobInputStatus.Unknown;
                case "Idle":
                    return eJobInputStatus.Idle;
                case "Scanning":
                    return eJobInputStatus.Scanning;
                case "ScanningPause":
                    return eJobInputStatus.ScanningPause;
                case "ScanningPauseWithError":
                    return eJobInputStatus.ScanningPauseWithError;
                case "ScanningDone":
                    return eJobInputStatus.ScanningDone;
                case "ScanningPauseWithDivide":
                    return eJobInputStatus.ScanningPauseWithDivide;
                case "Receiving":
                    return eJobInputStatus.Receiving;
                case "ReceivingDone":
                    return eJobInputStatus.ReceivingDone;
                // Undefined means the text matched no label at all, as opposed to the explicit
                // "Unknown" label above.
                default:
                    return eJobInputStatus.Undefined;
            }
        }

        /// <summary>
        /// Maps an output status label to eJobOutputStatus with the same split as
        /// StrToJobInputStatus. "Unknown" yields Unknown, and null, "" or other unmatched text
        /// yields Undefined. "PrintingPause" and "PrintingPauseWithError" are distinct whole
        /// labels.
        /// </summary>
        public static eJobOutputStatus StrToJobOutputStatus(string sValue)
        {
            switch (sValue)
            {
                // Explicit label, so "Unknown" yields Unknown rather than Undefined.
                case "Unknown":
                    return eJobOutputStatus.Unknown;
                case "Idle":
                    return eJobOutputStatus.Idle;
                case "Waiting":
                    return eJobOutputStatus.Waiting;
                case "Printing":
                    return eJobOutputStatus.Printing;
                case "PrintingPause":
                    return eJobOutputStatus.PrintingPause;
                case "PrintingPauseWithError":
                    return eJobOutputStatus.PrintingPauseWithError;
                case "PrintingLastPage":
                    return eJobOutputStatus.PrintingLastPage;
                case "PrintingEnd":
                    return eJobOutputStatus.PrintingEnd;
                case "Processing":
                    return eJobOutputStatus.Processing;
                // Reached for null, "" and any label not listed, giving Undefined.
                default:
                    return eJobOutputStatus.Undefined;
            }
        }

        /// <summary>
        /// Maps a RIP status label to eJobRIPStatus. "Wait" and "EjectWait" are separate labels,
        /// and "Idle" here is unrelated to the "Idle" of the input, output and fax job methods,
        /// since each returns its own enum. Unmatched or null text yields Unknown.
        /// </summary>
        public static eJobRIPStatus StrToJobRIPStatus(string sValue)
        {
            switch (sValue)
            {
                case "Idle":
                    return eJobRIPStatus.Idle;
                case "Wait":
                    return eJobRIPStatus.Wait;
                case "Exec":
                    return eJobRIPStatus.Exec;
                case "Stop":
                    return eJobRIPStatus.Stop;
                case "EjectWait":
                    return eJobRIPStatus.EjectWait;
                case "ChangeEmu":
                    return eJobRIPStatus.ChangeEmu;
                default:
                    return eJobRIPStatus.Unknown;
            }
        }

        /// <summary>
        /// Maps a fax status label to eJobFaxStatus. "TxStart" and "PollTxStart", and "RxStart" and
        /// "PollRxStart", are pairs of whole labels that never match each other.
        /// "NumOfJournalRecords" is accepted like any other label. Unmatched or null text yields
        /// Unknown.
        /// </summary>
        public static eJobFaxStatus StrToJobFaxStatus(string sValue)
        {
            switch (sValue)
            {
                case "CalledStart":
                    return eJobFaxStatus.CalledStart;
                case "CallingStart":
                    return eJobFaxStatus.CallingStart;
                case "Dialing":
                    return eJobFaxStatus.Dialing;
                case "Connected":
                    return eJobFaxStatus.Connected;
                case "RemoteID":
                    return eJobFaxStatus.RemoteID;
                case "TxStart":
                    return eJobFaxStatus.TxStart;
                case "Xmting":
                    return eJobFaxStatus.Xmting;
                case "PollTxStart":
                    return eJobFaxStatus.PollTxStart;
                case "PageInfo":
                    return eJobFaxStatus.PageInfo;
                case "RxStart":
                    return eJobFaxStatus.RxStart;
                case "Receiving":
                    return eJobFaxStatus.Receiving;
                case "PollRxStart":
                    return eJobFaxStatus.PollRxStart;
                case "TxPageEnd":
                    return eJobFaxStatus.TxPageEnd;
                case "RxPageEnd":
                    return eJobFaxStatus.RxPageEnd;
                case "TurnAround":
                    return eJobFaxStatus.TurnAround;
                case "CallingCancel":
                    return eJobFaxStatus.CallingCancel;
                case "CommEnd":
                    return eJobFaxStatus.CommEnd;
                case "NumOfJournalRecords":
                    return eJobFaxStatus.NumOfJournalRecords;
                default:
                    return eJobFaxStatus.Unknown;
            }
        }

        /// <summary>
        /// Maps a fax job status label to eJobFaxJobStatus, with Unknown as the fallback. "Xmt" and
        /// "XmtWaiting" are distinct, and "Dialing" and "Receiving" here give eJobFaxJobStatus
        /// members even though StrToJobFaxStatus accepts the same texts.
        /// </summary>
        public static eJobFaxJobStatus StrToJobFaxJobStatus(string sValue)
        {
            switch (sValue)
            {
                case "Idle":
                    return eJobFaxJobStatus.Idle;
                case "Receiving":
                    return eJobFaxJobStatus.Receiving;
                case "Xmt":
                    return eJobFaxJobStatus.Xmt;
                case "XmtWaiting":
                    return eJobFaxJobStatus.XmtWaiting;
                case "Dialing":
                    return eJobFaxJobStatus.Dialing;
                case "TimerWait":
                    return eJobFaxJobStatus.TimerWait;
                case "RedialWait":
                    return eJobFaxJobStatus.RedialWait;
                default:
                    return eJobFaxJobStatus.Unknown;
            }
        }

        /// <summary>
        /// Maps an authentication type label to eComAuthType. "None" yields None, which is distinct
        /// from Unknown. "Server" and "MiddleServer" are separate whole labels. Unmatched or null
        /// text yields Unknown.
        /// </summary>
        public static eComAuthType StrToComAuthType(string sValue)
        {
            switch (sValue)
            {
                case "None":
                    return eComAuthType.None;
                case "Server":
                    return eComAuthType.Server;
                case "Device":
                    return eComAuthType.Device;
                case "MiddleServer":
                    return eComAuthType.MiddleServer;
                default:
                    return eComAuthType.Unknown;
            }
        }

        /// <summary>
        /// Maps a track type label to eComAuthTrackType. "Password" and "AccountPassword" are
        /// matched whole, so the longer text never yields Password. "None" yields None and
        /// unmatched or null text yields Unknown.
        /// </summary>
        public static eComAuthTrackType StrToComAuthTrackType(string sValue)
        {
            switch (sValue)
            {
                case "None":
                    return eComAuthTrackType.None;
                case "AccountPassword":
                    return eComAuthTrackType.AccountPassword;
                case "Password":
                    return eComAuthTrackType.Password;
                case "OnWithUserAuthentication":
                    return eComAuthTrackType.OnWithUserAuthentication;
                default:
                    return eComAuthTrackType.Unknown;
            }
        }

        /// <summary>
        /// Labels come in two spellings. A capitalized group runs from "Ja" to "Pl", plus "Zh_Tw"
        /// and "Zh_Cn", and a lower-case group runs from "aa" to "zu". Matching is case-sensitive
        /// and no lower-case form exists for the capitalized labels, so "ja", "EN" and "zh_tw" all
        /// yield Unknown.
        /// </summary>
        public static eComPanelLanguage StrToComPanelLanguage(string sValue)
        {
            switch (sValue)
            {
                case "Ja":
                    return eComPanelLanguage.Ja;
                case "En":
                    return eComPanelLanguage.En;
                case "De":
                    return eComPanelLanguage.De;
                case "Fr":
                    return eComPanelLanguage.Fr;
                case "It":
                    return eComPanelLanguage.It;
                case "Nl":
                    return eComPanelLanguage.Nl;
                case "Es":
                    return eComPanelLanguage.Es;
                case "Da":
                    return eComPanelLanguage.Da;
                case "Cs":
                    return eComPanelLanguage.Cs;
                case "Pt":
                    return eComPanelLanguage.Pt;
                case "Sv":
                    return eComPanelLanguage.Sv;
                case "No":
                    return eComPanelLanguage.No;
                case "Fi":
                    return eComPanelLanguage.Fi;
                case "Hu":
                    return eComPanelLanguage.Hu;
                case "El":
                    return eComPanelLanguage.El;
                case "Tr":
                    return eComPanelLanguage.Tr;
                // The underscore is part of the label: "Zh-Tw" with a hyphen, or "ZhTw", yields
                // Unknown. Lower-case "tw" is a separate label further down and maps to a
                // different member.
                case "Zh_Tw":
                    return eComPanelLanguage.Zh_Tw;
                case "Zh_Cn":
                    return eComPanelLanguage.Zh_Cn;
                case "Ko":
                    return eComPanelLanguage.Ko;
                case "Ru":
                    return eComPanelLanguage.Ru;
                case "Hr":
                    return eComPanelLanguage.Hr;
                case "Uk":
                    return eComPanelLanguage.Uk;
                case "Ro":
                    return eComPanelLanguage.Ro;
                case "Sl":
                    return eComPanelLanguage.Sl;
                case "Ar":
                    return eComPanelLanguage.Ar;
                case "Th":
                    return eComPanelLanguage.Th;
                case "Ms":
                    return eComPanelLanguage.Ms;
                case "Pl":
                    return eComPanelLanguage.Pl;
                // The lower-case group starts here, and every label in it is matched only in lower
                // case; "Aa" yields Unknown.
                case "aa":
                    return eComPanelLanguage.aa;
                case "ab":
                    return eComPanelLanguage.ab;
                case "af":
                    return eComPanelLanguage.af;
                case "am":
                    return eComPanelLanguage.am;
                // as and is are C# keywords, so these members are written @as and @is. The @ is
                // not part of the member name, so the text "as" matches here, and EnumToStr on
                // this member gives "as" when the member has no XmlEnum name.
                case "as":
                    return eComPanelLanguage.@as;
                case "ay":
                    return eComPanelLanguage.ay;
                case "az":
                    return eComPanelLanguage.az;
                case "ba":
                    return eComPanelLanguage.ba;
                case "be":
                    return eComPanelLanguage.be;
                case "bg":
                    return eComPanelLanguage.bg;
                case "bh":
                    return eComPanelLanguage.bh;
                case "bi":
                    return eComPanelLanguage.bi;
                case "bn":
                    return eComPanelLanguage.bn;
                case "bo":
                    return eComPanelLanguage.bo;
                case "br":
                    return eComPanelLanguage.br;
                case "ca":
                    return eComPanelLanguage.ca;
                case "co":
                    return eComPanelLanguage.co;
                case "cy":
                    return eComPanelLanguage.cy;
                case "dz":
                    return eComPanelLanguage.dz;
                case "eo":
                    return eComPanelLanguage.eo;
                case "et":
                    return eComPanelLanguage.et;
                case "eu":
                    return eComPanelLanguage.eu;
                case "fa":
                    return eComPanelLanguage.fa;
                case "fj":
                    return eComPanelLanguage.fj;
                case "fo":
                    return eComPanelLanguage.fo;
                case "fy":
                    return eComPanelLanguage.fy;
                case "ga":
                    return eComPanelLanguage.ga;
                case "gd":
                    return eComPanelLanguage.gd;
                case "gl":
                    return eComPanelLanguage.gl;
                case "gn":
                    return eComPanelLanguage.gn;
                case "gu":
                    return eComPanelLanguage.gu;
                case "ha":
                    return eComPanelLanguage.ha;
                case "he":
                    return eComPanelLanguage.he;
                case "hi":
                    return eComPanelLanguage.hi;
                case "hy":
                    return eComPanelLanguage.hy;
                case "ia":
                    return eComPanelLanguage.ia;
                case "id":
                    return eComPanelLanguage.id;
                case "ie":
                    return eComPanelLanguage.ie;
                case "ik":
                    return eComPanelLanguage.ik;
                case "is":
                    return eComPanelLanguage.@is;
                case "iu":
                    return eComPanelLanguage.iu;
                case "jw":
                    return eComPanelLanguage.jw;
                case "ka":
                    return eComPanelLanguage.ka;
                case "kk":
                    return eComPanelLanguage.kk;
                case "kl":
                    return eComPanelLanguage.kl;
                case "km":
                    return eComPanelLanguage.km;
                case "kn":
                    return eComPanelLanguage.kn;
                case "ks":
                    return eComPanelLanguage.ks;
                case "ku":
                    return eComPanelLanguage.ku;
                case "ky":
                    return eComPanelLanguage.ky;
                case "la":
                    return eComPanelLanguage.la;
                case "ln":
                    return eComPanelLanguage.ln;
                case "lo":
                    return eComPanelLanguage.lo;
                case "lt":
                    return eComPanelLanguage.lt;
                case "lv":
                    return eComPanelLanguage.lv;
                case "mg":
                    return eComPanelLanguage.mg;
                case "mi":
                    return eComPanelLanguage.mi;
                case "mk":
                    return eComPanelLanguage.mk;
                case "ml":
                    return eComPanelLanguage.ml;
                case "mn":
                    return eComPanelLanguage.mn;
                case "mo":
                    return eComPanelLanguage.mo;
                case "mr":
                    return eComPanelLanguage.mr;
                case "mt":
                    return eComPanelLanguage.mt;
                case "my":
                    return eComPanelLanguage.my;
                case "na":
                    return eComPanelLanguage.na;
                case "ne":
                    return eComPanelLanguage.ne;
                case "oc":
                    return eComPanelLanguage.oc;
                case "om":
                    return eComPanelLanguage.om;
                case "or":
                    return eComPanelLanguage.or;
                case "pa":
                    return eComPanelLanguage.pa;
                case "ps":
                    return eComPanelLanguage.ps;
                case "qu":
                    return eComPanelLanguage.qu;
                case "rm":
                    return eComPanelLanguage.rm;
                case "rn":
                    return eComPanelLanguage.rn;
                case "rw":
                    return eComPanelLanguage.rw;
                case "sa":
                    return eComPanelLanguage.sa;
                case "sd":
                    return eComPanelLanguage.sd;
                case "sg":
                    return eComPanelLanguage.sg;
                case "sh":
                    return eComPanelLanguage.sh;
                case "si":
                    return eComPanelLanguage.si;
                case "sk":
                    return eComPanelLanguage.sk;
                case "sm":
                    return eComPanelLanguage.sm;
                case "sn":
                    return eComPanelLanguage.sn;
                case "so":
                    return eComPanelLanguage.so;
                case "sq":
                    return eComPanelLanguage.sq;
                case "sr":
                    return eComPanelLanguage.sr;
                case "ss":
                    return eComPanelLanguage.ss;
                case "st":
                    return eComPanelLanguage.st;
                case "su":
                    return eComPanelLanguage.su;
                case "sw":
                    return eComPanelLanguage.sw;
                case "ta":
                    return eComPanelLanguage.ta;
                case "te":
                    return eComPanelLanguage.te;
                case "tg":
                    return eComPanelLanguage.tg;
                case "ti":
                    return eComPanelLanguage.ti;
                case "tk":
                    return eComPanelLanguage.tk;
                case "tl":
                    return eComPanelLanguage.tl;
                case "tn":
                    return eComPanelLanguage.tn;
                case "to":
                    return eComPanelLanguage.to;
                case "ts":
                    return eComPanelLanguage.ts;
                case "tt":
                    return eComPanelLanguage.tt;
                case "tw":
                    return eComPanelLanguage.tw;
                case "ug":
                    return eComPanelLanguage.ug;
                case "ur":
                    return eComPanelLanguage.ur;
                case "uz":
                    return eComPanelLanguage.uz;
                case "vi":
                    return eComPanelLanguage.vi;
                case "vo":
                    return eComPanelLanguage.vo;
                case "wo":
                    return eComPanelLanguage.wo;
                case "xh":
                    return eComPanelLanguage.xh;
                case "yi":
                    return eComPanelLanguage.yi;
                case "yo":
                    return eComPanelLanguage.yo;
                case "za":
                    return eComPanelLanguage.za;
                case "zu":
                    return eComPanelLanguage.zu;
                // "Other" has its own member, distinct from the Unknown fallback: the text "Other"
                // yields Other, while an unlisted label yields Unknown.
                case "Other":
                    return eComPanelLanguage.Other;
                // Reached for null, "", and any label with no case above, including differently
                // cased forms of listed labels.
                default:
                    return eComPanelLanguage.Unknown;
            }
        }

        /// <summary>
        /// Recognizes only the text "Both", returning eJobLine.Both. Every other text, including
        /// "None", "Line1" and "Line2", which StrToJobLine accepts, yields Unknown here, as do null
        /// and "".
        /// </summary>
        public static eJobLine StrTo(string sValue)
        {
            switch (sValue)
            {
                case "Both":
                    return eJobLine.Both;
                default:
                    return eJobLine.Unknown;
            }
        }

        /// <summary>
        /// The device's text for an enum member: its [XmlEnum] name where it has one, else the
        /// member name. The inverse of the StrTo... methods for the texts that differ.
        /// </summary>
        public static string EnumToStr(System.Enum value)
        {
            // value.ToString() gives the member name for a declared value, and GetField looks up
            // the public static field with that name. A null value throws NullReferenceException
            // at GetType. For a value that is not a declared member, for example (eJobLine)999,
            // ToString gives "999" and GetField returns null, so the method returns "999".
            FieldInfo field = value.GetType().GetField(value.ToString());
            // The null guard on field keeps an undeclared value from throwing here.
            // GetCustomAttribute is the generic System.Reflection extension, and it returns null
            // when the field has no XmlEnumAttribute.
            XmlEnumAttribute text = field == null ? null : field.GetCustomAttribute<XmlEnumAttribute>();
            // With no attribute, the member name is returned. Because every StrTo label is spelled
            // like its member, feeding this text back works: eJobLine.Line2 gives "Line2", and
            // StrToJobLine turns that back into Line2. With an attribute, its Name is returned
            // instead, and a StrTo method reads that text back only if it equals one of its
            // labels.
            return text == null ? value.ToString() : text.Name;
        }
    }
}
