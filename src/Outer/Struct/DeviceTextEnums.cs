using System;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComDeviceStatusDetail
    {
        UsedTonerNearFull,
        PaperNearEmptyManual,
        PaperNearEmptyTray1,
        PaperNearEmptyTray2,
        PaperNearEmptyTray3,
        PaperNearEmptyTray4,
        PaperNearEmptyTray5,
        PaperNearEmptyTrayPI1,
        PaperNearEmptyTrayPI2,
        IuNearLifeCyan,
        IuNearLifeMagenta,
        IuNearLifeYellow,
        IuNearLifeBlack,
        TonerNearEmptyCyan,
        TonerNearEmptyMagenta,
        TonerNearEmptyYellow,
        TonerNearEmptyBlack,
        TonerEmptyCyan,
        TonerEmptyMagenta,
        TonerEmptyYellow,
        TonerEmptyBlack,
        FuserUnitNearLife,
        TranRollerUnitNearLife,
        TranBeltUnitNearLife,
        OzonFilterNearLife,
        PunchScrapFullUser,
        PunchScrapFullService,
        StapleEmpty,
        StapleEmpty2,
        StapleEmpty3,
        PrtWarning,
        IrWarning,
        ModemPower,
        ControllerPower,
        ControllerPower1,
        PmCounterOver_A,
        PrinterDoorOpen,
        TonerCartridgeUnsetCyan,
        TonerCartridgeUnsetMagenta,
        TonerCartridgeUnsetYellow,
        TonerCartridgeUnsetBlack,
        PrinterDoorTonerCartridge,
        SmokeFilterUnitLife,
        RemovePaperOnPlaten,
        PaperEmptyManual,
        PaperEmptyTray1,
        PaperEmptyTray2,
        PaperEmptyTray3,
        PaperEmptyTray4,
        PaperEmptyTray5,
        PaperEmptyTrayPI1,
        PaperEmptyTrayPI2,
        AdfJamTurnOver,
        AdfJamFeed,
        AdfJamTransfer,
        AdfJamMidTray,
        AdfJamSingleFeed,
        AdfJamExit,
        AdfUnsetEject,
        AdfUnsetFeed,
        AdfUnsetTransfer,
        AdfUnsetMidTray,
        AdfUnsetReverse,
        AdfUnsetSingleFeed,
        TrayUnsetTray1,
        TrayUnsetTray2,
        TrayUnsetTray3,
        TrayUnsetTray4,
        TrayUnsetLct,
        OhpLengthFeedDisable,
        HddFull,
        BoxAccessCheckError,
        PrinterJamFeedTray1,
        PrinterJamFeedTray2,
        PrinterJamFeedTray3,
        PrinterJamFeedTray4,
        PrinterJamFeedTrayManual,
        PrinterJamFeedTrayLcc,
        PrinterJamFeedTray5,
        PrinterJamFeedTrayDuplex,
        PrinterJamVTransfer,
        PrinterJam2ndTransfer,
        PrinterJamFuser,
        PrinterJamPaperEject,
        PrinterJamDuplexTransfer,
        PrinterJamTransTray5,
        PrinterJamHTransTray3Tray4,
        PrinterJamMRollerTray3Tray4,
        PrinterJamOptionTransfer,
        PrinterJamOptionEject,
        PrinterJamPaperReamEject,
        PrinterJamFolder,
        PrinterJamStaple,
        PrinterJamFns,
        TonerEmptyStopYellow,
        TonerEmptyStopMagenta,
        TonerEmptyStopCyan,
        TonerEmptyStopBlack,
        SizeChanged,
        KindChanged,
        ControllerPower2,
        PrinterUnsetTray5,
        PrinterUnsetFront,
        PrinterUnsetTrans,
        PrinterUnsetManual,
        PrinterUnsetLccHTrans,
        PrinterUnsetLeft,
        PrinterUnsetFuser,
        PrinterUnsetRight,
        PrinterUnsetDuplex,
        PrinterUnsetFeed,
        PrinterUnsetLevelTransfer,
        PrinterUnsetOptionTransfer,
        Unset,
        IuLifeYellow,
        IuLifeMagenta,
        IuLifeCyan,
        IuLifeBlack,
        TransCleanerUnitLife,
        FuserUnitLife,
        TonerBottoleUnsetYellow,
        TonerBottoleUnsetMagenta,
        TonerBottoleUnsetCyan,
        TonerBottoleUnsetBlack,
        IuUnsetYellow,
        IuUnsetMagenta,
        IuUnsetCyan,
        IuUnsetBlack,
        IuMissetYellow,
        IuMissetMagenta,
        IuMissetCyan,
        IuMissetBlack,
        TransBeltUnitUnset,
        FuserUnitUnset,
        UsedTonerBottleFull,
        RemovePaperOnFinisherTray,
        PulloutPaperlOnManualTray,
        TransRollerUnitLifeService,
        OzonFilterLifeService,
        TransBeltUnitLife,
        PmCounterOver_E,
        PrinterFatal,
        ScannerFatal,
        PrinterComm,
        ScannerComm,
        Ready,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eDevicePrinterStatus
    {
        Attention,
        Caution,
        Error1,
        Error2,
        Fatal,
        NotReady,
        Ready,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eDeviceScannerStatus
    {
        Attention,
        Caution,
        Error1,
        Error2,
        Fatal,
        NotReady,
        Ready,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComOnOffEnabled
    {
        Off,
        On,
        Unknown,
        Failed,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComJobType
    {
        Print,
        FaxSend,
        FaxReceive,
        Scan,
        Copy,
        Box,
        EmailReceive,
        Twain,
        Send,
        All,
        Unknown,
        Undefined,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComSendMode
    {
        Email,
        Smb,
        Box,
        Ifax,
        Fax,
        Abbr,
        GroupAbbr,
        UniversalSend,
        Ftp,
        None,
        SipFax,
        IPAddressFax,
        WebDav,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComJobStatus
    {
        Create,
        End,
        Scanning,
        PauseScanning,
        PauseDividedScanning,
        ErrorScanning,
        Printing,
        PausePrinting,
        WaitPrinting,
        ErrorPrinting,
        PendPrinting,
        MemorySaving,
        Receiving,
        Sending,
        WaitSending,
        Dialing,
        TimerWaitSending,
        WaitRedialing,
        Deleting,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComOutputTrayID
    {
        Auto,
        StandardTray,
        Tray1st,
        Tray2nd,
        Tray3rd,
        ProcessingTray,
        ElevatorTray,
        SaddleTray,
        MainTray,
        SubTray,
        BookletTray,
        MailBin1,
        MailBin2,
        MailBin3,
        MailBin4,
        MailBin5,
        MailBin6,
        Tray1st_CBFN,
        Tray2nd_CBFN,
        Tray3rd_CBFN,
        MailBin7,
        MailBin8,
        MailBin9,
        MailBin10,
        LcStacker1MainTray,
        LcStacker1SubTray,
        LcStacker2MainTray,
        LcStacker2SubTray,
        PunchFoldMainTray,
        PunchFoldSubTray,
        SaddleTrimmerSubTray,
        StaplerMainTray,
        StaplerSubTray,
        PunchFoldMultiTray,
        SaddleTrimmerFoldTray,
        SaddleTrimmerCenterFoldTray,
        StackerAuto,
        PerfectBinderBookletTray,
        PerfectBinderSubTray,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobLine
    {
        Both,
        None,
        Line1,
        Line2,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eSendDestinationKind
    {
        Abbr,
        Group,
        Program,
        Temporary,
        Direct,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComJobResult
    {
        End,
        AbnormalEnd,
        Delete,
        SendTo,
        UserCanceled,
        NotJob,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobDeleteCause
    {
        None,
        Fatal,
        MemOver,
        AdfOpen,
        TotalCounterOff,
        KeyCounterOff,
        ServiceModeEntry,
        MainPowerOff,
        SubPowerOff,
        Sleep,
        AccountIDError,
        AccountIDDisable,
        FrontCoverOpen,
        OutOfSupportFile,
        AttachedFileError,
        WorkRamMemoryOver,
        EmulationError,
        TimerOutError,
        ServerConnectError,
        LoginError,
        FolderNameError,
        ServerDiscFull,
        TransferError,
        DataSizeError,
        ProtocolError,
        HDDOverView,
        AutoDelete,
        MdnError,
        DsnError,
        Talking,
        NotResponse,
        NotAccept,
        FaxImageInitialize,
        FaxFileFormat,
        DocSizeMixError,
        AdfJam,
        PrinterDoorOpen,
        BoxEntryOver,
        DocEntryOver,
        PageEntryOver,
        LongSizePrintMode,
        NonAddress,
        NoFrequency,
        UnexpectedError,
        SmimeCertValidity,
        SmimeVerify,
        SmimeMultipart,
        SmimeUnmatchedCert,
        SmimeUnmatchedMailAddress,
        SmimeErrPrint,
        PdfBoxAdd,
        PdfAnalizeError,
        PdfPasswordError,
        PdfModeError,
        OHPColorModeError,
        FromAddrErr,
        ImageLogErr,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobForceEndCause
    {
        None,
        StapleSizeNG,
        PunchSizeNG,
        FolderSizeNG,
        StapleDirNG,
        PunchDirNG,
        StapleMediaNG,
        StapleOver,
        StapleWidthMix,
        StapleSeparate,
        PunchMediaNG,
        OthersModeCancel,
        FaxSizeOver,
        FaxPageOver,
        FaxFileOver,
        FaxPowerOff,
        SeparatePrint,
        FoldOver,
        StaplePunchSizeNG,
        FaceupSizeNG,
        OffsetSizeNG,
        FoldMediaNG,
        ForceBlackPrint,
        StapleUnitOff,
        PunchUnitOff,
        FoldUnitOff,
        ZFoldUnitOff,
        CrossFeedNG,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobStatusDetail
    {
        CautionDocReturnNum1,
        CautionApsNoPaper,
        CautionPaperEmpty,
        CautionOhpPaperEmpty,
        ErrorPaperEmpty,
        ErrorDupPaperError,
        ErrorDocSizeDetectErrorAms,
        ErrorDocSizeDetectErrorAps,
        ErrorDocSizeDetectErrorOthers,
        ErrorDocSizeDetectErrorScan,
        ErrorPrintPaperError,
        ErrorAmsMagError,
        ErrorAmsDirectionError,
        ErrorDocReturnNum2,
        ErrorStapleEmpty,
        CautionStapleOver,
        CautionStapleWidthMix_S,
        CautionStapleWidthMix,
        CautionStaplePaperSizeError,
        CautionStaplePaperKindError,
        CautionSaddlePaperSizeError,
        CautionSaddlePaperKindError,
        CautionPunchPaperSizeError,
        CautionPunchPaperKindError,
        CautionStapleDirectionError,
        CautionPunchDirectionError,
        ErrorKeyCounterUnset,
        ErrorMagCardUnset,
        ErrorOutOfMoney2,
        ErrorFullColorTrackTotalLimit,
        ErrorBlackTrackTotalLimit,
        ErrorTrackTotalLimit,
        ErrorFullColorUserTotalLimit,
        ErrorBlackUserTotalLimit,
        ErrorUserTotalLimit,
        ErrorPunchScrapsFullUser,
        ErrorPunchScrapsFullService,
        ErrorBinOver,
        ErrorLusterCopyPaperError,
        ErrorEnvelopePaperError,
        ErrorApsNoPaperSize,
        ErrorMultiPageEnlargeMagErrorImage,
        ErrorMultiPageEnlargeMagErrorPaper,
        ErrorEjectPaperInSingleMan,
        ErrorSetAdfDocReq,
        ErrorBoxOver,
        ErrorBoxDocumentOver,
        OtherError,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobInputStatus
    {
        Unknown,
        Idle,
        Scanning,
        ScanningPause,
        ScanningPauseWithError,
        ScanningDone,
        ScanningPauseWithDivide,
        Receiving,
        ReceivingDone,
        Undefined,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobOutputStatus
    {
        Unknown,
        Idle,
        Waiting,
        Printing,
        PrintingPause,
        PrintingPauseWithError,
        PrintingLastPage,
        PrintingEnd,
        Processing,
        Undefined,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobRIPStatus
    {
        Idle,
        Wait,
        Exec,
        Stop,
        EjectWait,
        ChangeEmu,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobFaxStatus
    {
        CalledStart,
        CallingStart,
        Dialing,
        Connected,
        RemoteID,
        TxStart,
        Xmting,
        PollTxStart,
        PageInfo,
        RxStart,
        Receiving,
        PollRxStart,
        TxPageEnd,
        RxPageEnd,
        TurnAround,
        CallingCancel,
        CommEnd,
        NumOfJournalRecords,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eJobFaxJobStatus
    {
        Idle,
        Receiving,
        Xmt,
        XmtWaiting,
        Dialing,
        TimerWait,
        RedialWait,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComAuthType
    {
        None,
        Server,
        Device,
        MiddleServer,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComAuthTrackType
    {
        None,
        AccountPassword,
        Password,
        OnWithUserAuthentication,
        Unknown,
    }

    /// <summary>
    /// Device texts returned by CEnumConverter; each member is named as the device spells it.
    /// </summary>
    public enum eComPanelLanguage
    {
        Ja,
        En,
        De,
        Fr,
        It,
        Nl,
        Es,
        Da,
        Cs,
        Pt,
        Sv,
        No,
        Fi,
        Hu,
        El,
        Tr,
        Zh_Tw,
        Zh_Cn,
        Ko,
        Ru,
        Hr,
        Uk,
        Ro,
        Sl,
        Ar,
        Th,
        Ms,
        Pl,
        aa,
        ab,
        af,
        am,
        @as,
        ay,
        az,
        ba,
        be,
        bg,
        bh,
        bi,
        bn,
        bo,
        br,
        ca,
        co,
        cy,
        dz,
        eo,
        et,
        eu,
        fa,
        fj,
        fo,
        fy,
        ga,
        gd,
        gl,
        gn,
        gu,
        ha,
        he,
        hi,
        hy,
        ia,
        id,
        ie,
        ik,
        @is,
        iu,
        jw,
        ka,
        kk,
        kl,
        km,
        kn,
        ks,
        ku,
        ky,
        la,
        ln,
        lo,
        lt,
        lv,
        mg,
        mi,
        mk,
        ml,
        mn,
        mo,
        mr,
        mt,
        my,
        na,
        ne,
        oc,
        om,
        or,
        pa,
        ps,
        qu,
        rm,
        rn,
        rw,
        sa,
        sd,
        sg,
        sh,
        si,
        sk,
        sm,
        sn,
        so,
        sq,
        sr,
        ss,
        st,
        su,
        sw,
        ta,
        te,
        tg,
        ti,
        tk,
        tl,
        tn,
        to,
        ts,
        tt,
        tw,
        ug,
        ur,
        uz,
        vi,
        vo,
        wo,
        xh,
        yi,
        yo,
        za,
        zu,
        Other,
        Unknown,
    }
}
