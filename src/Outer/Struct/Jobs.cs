/*
 * Serializable request and reply structs for the job list, job history, job status, job trace and
 * address book registration calls, along with the enums they select by. List replies hold an array
 * next to a separate short count. Job, history and status records reuse cKindOfJob, cJobCommonMode
 * and cJobStatusInf. Selector fields such as cObtainCondition.Type sit beside every part they
 * could select, so all parts are carried whatever the selector says.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    /// <summary>
    /// OffsetList is 0, so a zeroed cObtainCondition asks by offset range.
    /// </summary>
    public enum eComObtainType
    {
        OffsetList,
        IndexList,
        SpecifiedNo,
    }

    /// <summary>
    /// 取得条件: Type selects OffsetRange, IndexRange or SpecifiedNo.
    /// </summary>
    [Serializable]
    public struct cObtainCondition
    {
        public eComObtainType Type;
        public cOffsetRange OffsetRange;
        /// <summary>
        /// IndexRange bounds its span with End, whereas OffsetRange gives a Length, so the two are
        /// not filled with the same numbers.
        /// </summary>
        public cIndexRange IndexRange;
        public int SpecifiedNo;
    }

    [Serializable]
    public struct cIndexRange
    {
        public int Start;
        public int End;
    }

    /// <summary>
    /// ジョブ一覧 (Get_Job_List の入力)
    /// </summary>
    [Serializable]
    public struct cGetJobListIPData
    {
        public eComJobType JobType;
        public cObtainCondition ObtainCondition;
    }

    [Serializable]
    public struct cGetJobListOPData
    {
        public cJobList JobList;
        public cJobList JobParaInf;
    }

    [Serializable]
    public struct cJobList
    {
        /// <summary>
        /// ArraySize is kept apart from Job, so don't assume it equals Job.Length. In a zeroed
        /// struct, Job is null and ArraySize is 0.
        /// </summary>
        public short ArraySize;
        public cJob[] Job;
    }

    [Serializable]
    public struct cJob
    {
        public long JobID;
        public cKindOfJob KindOfJob;
        /// <summary>
        /// cJob shares cKindOfJob, cJobCommonMode and cJobStatusInf with cJobStatusRecord and
        /// partly with cJobHistory, so changing those structs changes every reply that uses them.
        /// </summary>
        public cJobCommonMode JobCommonMode;
        public cJobTime JobTime;
        public cJobStatusInf JobStatus;
        public cJobNumber JobNumber;
        public cWithPrint WithPrint;
        public eComOutputTrayID PaperOutput;
        public eJobLine Line;
        public cSendDestination SendDestination;
    }

    [Serializable]
    public struct cKindOfJob
    {
        public eComJobType JobType;
        public cJobDetail JobDetail;
    }

    [Serializable]
    public struct cJobDetail
    {
        public eComSendMode SendMode;
        public eComSendMode SubSendMode;
        public bool LockJob;
        public string DriverJobID;
        public string SessionId;
    }

    [Serializable]
    public struct cJobCommonMode
    {
        public string UserName;
        public string JobName;
        public string ServerName;
        public long TransactionNo;
        public string TrackInfo;
    }

    [Serializable]
    public struct cJobTime
    {
        public cJobDateTime CreateTime;
        public cJobDateTime EstimateEndTime;
        public cJobDateTime EndTime;
        public long TransactionTime;
    }

    /// <summary>
    /// There is no seconds field and no range check. A zeroed value (Year 0, Month 0) makes new
    /// DateTime(Year, Month, Day, Hour, Minute, 0) throw ArgumentOutOfRangeException, so check the
    /// fields before converting.
    /// </summary>
    [Serializable]
    public struct cJobDateTime
    {
        public short Year;
        public short Month;
        public short Day;
        public short Hour;
        public short Minute;
    }

    /// <summary>
    /// ジョブ状態
    /// </summary>
    [Serializable]
    public struct cJobStatusInf
    {
        public eComJobStatus Status;
        public eJobStatusDetail JobDetail;
        public eJobInputStatus InputStatus;
        public eJobOutputStatus OutputStatus;
        public eJobRIPStatus RipStatus;
        public eJobFaxStatus FaxStatus;
        public eJobFaxJobStatus FaxJobStatus;
    }

    [Serializable]
    public struct cJobNumber
    {
        public short CopyNumber;
        public short DocumentNumber;
    }

    [Serializable]
    public struct cWithPrint
    {
        public eComOnOffEnabled Enable;
    }

    [Serializable]
    public struct cSendDestination
    {
        public eSendDestinationKind Kind;
        public int TargetNo;
        public string TempInfo;
        public int TargetNum;
        public string DirectAddress;
        public bool MultiDestination;
    }

    /// <summary>
    /// ジョブ履歴 (Get_Job_historyList の入力)
    /// </summary>
    [Serializable]
    public struct cGetJobhistoryListIPData
    {
        public eComJobType JobType;
        public cObtainCondition ObtainCondition;
    }

    [Serializable]
    public struct cGetJobhistoryListOPData
    {
        public cJobhistoryList JobhistoryList;
        public cJobhistoryList JobhistoryParaInf;
    }

    [Serializable]
    public struct cJobhistoryList
    {
        public short ArraySize;
        /// <summary>
        /// As in cJobList, ArraySize and JobHistory.Length are independent values.
        /// </summary>
        public cJobHistory[] JobHistory;
    }

    [Serializable]
    public struct cJobHistory
    {
        public long JobID;
        public cKindOfJob KindOfJob;
        public cJobCommonMode JobCommonMode;
        public cJobTime JobTime;
        public cJobResult JobResult;
        public cJobNumber JobNumber;
        public cWithPrint WithPrint;
        /// <summary>
        /// A history record holds its destination as one string, whereas cJob carries a full
        /// cSendDestination.
        /// </summary>
        public string Destination;
        public eComOutputTrayID PaperOutput;
    }

    [Serializable]
    public struct cJobResult
    {
        public eComJobResult Result;
        public eJobDeleteCause DeleteCause;
        public eJobForceEndCause ForceEndCause;
    }

    /// <summary>
    /// Type_ActiveJob is 0, so a zeroed cGetJobStatusIPData selects lookup by JobID.
    /// </summary>
    public enum eComGetJobStatusType
    {
        Type_ActiveJob,
        Type_DriverJob,
    }

    /// <summary>
    /// ジョブ状態 (Get_Job_Status の入力): by JobID or by DriverJobID
    /// </summary>
    [Serializable]
    public struct cGetJobStatusIPData
    {
        public eComGetJobStatusType JobType;
        public long JobID;
        public string DriverJobID;
    }

    [Serializable]
    public struct cGetJobStatusOPData
    {
        public cJobStatusRecord JobStatus;
        public cJobStatusRecord JobStatusParaInf;
    }

    [Serializable]
    public struct cJobStatusRecord
    {
        public long JobID;
        public cKindOfJob KindOfJob;
        public cJobCommonMode JobCommonMode;
        public cJobStatusInf JobStatus;
    }

    /// <summary>
    /// ジョブ削除要因; each name is the JobDeleteFactor text sent to the device.
    /// </summary>
    public enum eDeleteFactor
    {
        /// <summary>
        /// As the only member, Cancel has value 0 and is also default(eDeleteFactor). Renaming it
        /// changes the text the summary says is sent.
        /// </summary>
        Cancel,
    }

    [Serializable]
    public struct cComDeleteFlg
    {
        public long DeleteNo;
    }

    /// <summary>
    /// JobTraceByDriverID is 0, so a zeroed cJobTrace has that Type even when only JobID is set.
    /// </summary>
    public enum eJobTraceType
    {
        JobTraceByDriverID,
        JobTraceByJobID,
    }

    /// <summary>
    /// ジョブ追跡対象 (Reserve_EventReport の入力)
    /// </summary>
    [Serializable]
    public struct cTargetStatus
    {
        public cJobTrace JobTrace;
    }

    [Serializable]
    public struct cJobTrace
    {
        public eJobTraceType Type;
        public string DriverJobID;
        public long JobID;
        public int Time;
    }

    /// <summary>
    /// アドレス帳登録 (Regist_Abbr の入力)
    /// </summary>
    [Serializable]
    public struct cRegistAbbrIPData
    {
        public cCreateCondition CreateCondition;
        public cAbbr Abbr;
    }

    [Serializable]
    public struct cCreateCondition
    {
        /// <summary>
        /// Auto and OverWrite are plain flags that stay false unless set.
        /// </summary>
        public bool Auto;
        public bool OverWrite;
    }

    [Serializable]
    public struct cAbbr
    {
        public int AbbrNo;
        public string Name;
        public string SearchKey;
        public bool WellUse;
        public cSendConfiguration SendConfiguration;
        public cFaxConfiguration FaxConfiguration;
        public cReferLicence ReferLicence;
    }

    [Serializable]
    public struct cSendConfiguration
    {
        public cAddressInfo AddressInfo;
    }

    [Serializable]
    public struct cAddressInfo
    {
        /// <summary>
        /// SendMode sits beside both EmailMode and FaxMode, so both parts are carried whichever
        /// mode is chosen.
        /// </summary>
        public eComSendMode SendMode;
        public cEmailMode EmailMode;
        public cFaxMode FaxMode;
    }

    [Serializable]
    public struct cEmailMode
    {
        public string To;
    }

    [Serializable]
    public struct cFaxMode
    {
        public string PhoneNumber;
    }

    [Serializable]
    public struct cFaxConfiguration
    {
        public cFaxCommonMode FaxCommonMode;
    }

    [Serializable]
    public struct cFaxCommonMode
    {
        public string FaxCapability;
        public cCommLine CommLine;
        public bool Overseas;
        public bool Ecm;
        public bool V34Modem;
        public bool Check;
    }

    [Serializable]
    public struct cCommLine
    {
        /// <summary>
        /// Auto sits beside Line, so Line still holds a value, 0 by default, when Auto is true.
        /// </summary>
        public bool Auto;
        public eJobLine Line;
    }

    [Serializable]
    public struct cReferLicence
    {
        /// <summary>
        /// ReferGroupNo and ReferPossibleLevel are plain ints with no range enforced here. They
        /// keep their values even when UseReferLicence is false.
        /// </summary>
        public bool UseReferLicence;
        public int ReferGroupNo;
        public int ReferPossibleLevel;
    }

    /// <summary>
    /// Regist_Abbr の出力; the device answers nothing that it fills.
    /// </summary>
    [Serializable]
    public struct cRegistAbbrOPData
    {
    }
}
