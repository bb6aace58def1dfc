/*
 * Runs the SDK's job, history, status, delete, event-report, job-id-notification and address-entry
 * calls against the local device server, mostly through a logged-in session. Each test checks both
 * the parsed output objects and the server's state document or last request. The job, history and
 * address data come from the state file, and the base class reloads that file for every test, so
 * deletions and records made in one test never reach another. Calls made without the needed
 * session or lock, or about an unknown job, are expected to return -4.
 */
using System;
using System.Linq;
using System.Xml;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using Xunit;

namespace OpenApiSDKv3Inner.Tests
{
    public class JobTests : DeviceTestBase
    {
        /// <summary>
        /// One pair of numbers fills every obtain shape at once, so one helper serves all obtain
        /// types. For example, (IndexList, 2, 3) sets IndexRange to 2..3, and (SpecifiedNo, 1003,
        /// 0) sets SpecifiedNo to 1003.
        /// </summary>
        private static cGetJobListIPData JobList(eComJobType type, eComObtainType obtain, int first, int second)
        {
            cGetJobListIPData input = new cGetJobListIPData();
            input.JobType = type;
            input.ObtainCondition.Type = obtain;
            input.ObtainCondition.OffsetRange.Start = first;
            input.ObtainCondition.OffsetRange.Length = second;
            input.ObtainCondition.IndexRange.Start = first;
            input.ObtainCondition.IndexRange.End = second;
            input.ObtainCondition.SpecifiedNo = first;
            return input;
        }

        private static long[] JobIds(SoapInnerBase inner, cGetJobListIPData input)
        {
            cGetJobListOPData output = new cGetJobListOPData();
            Assert.Equal(-1, new Get_Job_List().Execute(inner, input, ref output));
            // Guards against a reported count that disagrees with the number of parsed entries.
            Assert.Equal(output.JobList.ArraySize, output.JobList.Job.Length);
            return output.JobList.Job.Select(job => job.JobID).ToArray();
        }

        [Fact]
        public void JobListGivesEveryFieldOfTheJobsInRange()
        {
            SoapInnerBase inner = LoggedIn();
            cGetJobListOPData output = new cGetJobListOPData();
            // Offset 1 and length 1 return the single job 1002, the second job in the list, so
            // offsets count from 0.
            Assert.Equal(-1, new Get_Job_List().Execute(inner, JobList(eComJobType.All, eComObtainType.OffsetList, 1, 1), ref output));
            Assert.Equal(1, output.JobList.ArraySize);
            cJob job = output.JobList.Job[0];
            Assert.Equal(1002, job.JobID);
            Assert.Equal(eComJobType.FaxSend, job.KindOfJob.JobType);
            Assert.Equal(eComSendMode.Fax, job.KindOfJob.JobDetail.SendMode);
            Assert.Equal(eComSendMode.Email, job.KindOfJob.JobDetail.SubSendMode);
            Assert.True(job.KindOfJob.JobDetail.LockJob);
            Assert.Equal("drv-1002", job.KindOfJob.JobDetail.DriverJobID);
            Assert.Equal("s-02", job.KindOfJob.JobDetail.SessionId);
            Assert.Equal("bob", job.JobCommonMode.UserName);
            Assert.Equal("quote", job.JobCommonMode.JobName);
            Assert.Equal("fax-srv", job.JobCommonMode.ServerName);
            Assert.Equal(5002, job.JobCommonMode.TransactionNo);
            Assert.Equal("support", job.JobCommonMode.TrackInfo);
            Assert.Equal(10, job.JobTime.CreateTime.Minute);
            Assert.Equal(20, job.JobTime.EstimateEndTime.Minute);
            Assert.Equal(2026, job.JobTime.EstimateEndTime.Year);
            Assert.Equal(eComJobStatus.Sending, job.JobStatus.Status);
            Assert.Equal(1, job.JobNumber.CopyNumber);
            Assert.Equal(3, job.JobNumber.DocumentNumber);
            Assert.Equal(eComOnOffEnabled.On, job.WithPrint.Enable);
            Assert.Equal(eComOutputTrayID.Auto, job.PaperOutput);
            Assert.Equal(eJobLine.Line2, job.Line);
            Assert.Equal(eSendDestinationKind.Abbr, job.SendDestination.Kind);
            Assert.Equal(12, job.SendDestination.TargetNo);
            Assert.Equal("temp-7", job.SendDestination.TempInfo);
            Assert.Equal(3, job.SendDestination.TargetNum);
            Assert.Equal("0312345678", job.SendDestination.DirectAddress);
            Assert.True(job.SendDestination.MultiDestination);
            // The JobParaInf copy of the same job keeps PaperOutput as Unknown, while the JobList
            // copy carries Auto.
            Assert.Equal(eComOutputTrayID.Unknown, output.JobParaInf.Job[0].PaperOutput);
        }

        [Fact]
        public void JobListSelectsByTypeAndEachObtainCondition()
        {
            SoapInnerBase inner = LoggedIn();
            // The Print filter over offset 0 with length 10 yields only 1001. IndexList 2..3
            // yields 1002 and 1003, so index ranges are one-based and inclusive. SpecifiedNo
            // selects by job id. Scan matches nothing and still returns -1 with an empty array,
            // not a fault.
            Assert.Equal(new long[] { 1001 }, JobIds(inner, JobList(eComJobType.Print, eComObtainType.OffsetList, 0, 10)));
            Assert.Equal(new long[] { 1002, 1003 }, JobIds(inner, JobList(eComJobType.All, eComObtainType.IndexList, 2, 3)));
            Assert.Equal(new long[] { 1003 }, JobIds(inner, JobList(eComJobType.All, eComObtainType.SpecifiedNo, 1003, 0)));
            Assert.Empty(JobIds(inner, JobList(eComJobType.Scan, eComObtainType.OffsetList, 0, 10)));
        }

        [Fact]
        public void JobHistoryGivesEveryFieldOfTheFinishedJobs()
        {
            cGetJobhistoryListIPData input = new cGetJobhistoryListIPData();
            input.JobType = eComJobType.All;
            input.ObtainCondition.Type = eComObtainType.OffsetList;
            // A length of 5 is more than the stored history holds; the call still succeeds and
            // reports ArraySize 2.
            input.ObtainCondition.OffsetRange.Length = 5;
            cGetJobhistoryListOPData output = new cGetJobhistoryListOPData();
            Assert.Equal(-1, new Get_Job_historyList().Execute(LoggedIn(), input, ref output));
            Assert.Equal(2, output.JobhistoryList.ArraySize);
            // Index 1 is the second, later entry.
            cJobHistory history = output.JobhistoryList.JobHistory[1];
            Assert.Equal(902, history.JobID);
            Assert.Equal(eComJobType.FaxSend, history.KindOfJob.JobType);
            Assert.Equal(eComSendMode.Fax, history.KindOfJob.JobDetail.SendMode);
            Assert.Equal(eComSendMode.None, history.KindOfJob.JobDetail.SubSendMode);
            Assert.Equal("drv-902", history.KindOfJob.JobDetail.DriverJobID);
            Assert.Equal("order", history.JobCommonMode.JobName);
            Assert.Equal(4002, history.JobCommonMode.TransactionNo);
            Assert.Equal(18, history.JobTime.CreateTime.Hour);
            Assert.Equal(3, history.JobTime.EndTime.Minute);
            Assert.Equal(180, history.JobTime.TransactionTime);
            Assert.Equal(eComJobResult.AbnormalEnd, history.JobResult.Result);
            Assert.Equal(eJobDeleteCause.NotResponse, history.JobResult.DeleteCause);
            Assert.Equal(eJobForceEndCause.FaxPageOver, history.JobResult.ForceEndCause);
            Assert.Equal(2, history.JobNumber.DocumentNumber);
            Assert.Equal(eComOnOffEnabled.On, history.WithPrint.Enable);
            Assert.Equal("0398765432", history.Destination);
            Assert.Equal(eComOutputTrayID.StandardTray, history.PaperOutput);
        }

        [Fact]
        public void JobStatusIsFoundByJobIdOrDriverJobId()
        {
            SoapInnerBase inner = LoggedIn();
            cGetJobStatusIPData input = new cGetJobStatusIPData();
            // Type_ActiveJob looks the job up by JobID. The JobStatusParaInf copy checked below
            // carries the same detail value.
            input.JobType = eComGetJobStatusType.Type_ActiveJob;
            input.JobID = 1001;
            cGetJobStatusOPData output = new cGetJobStatusOPData();
            Assert.Equal(-1, new Get_Job_Status().Execute(inner, input, ref output));
            cJobStatusRecord status = output.JobStatus;
            Assert.Equal(1001, status.JobID);
            Assert.Equal(eComJobType.Print, status.KindOfJob.JobType);
            Assert.Equal("drv-1001", status.KindOfJob.JobDetail.DriverJobID);
            Assert.Equal("report.pdf", status.JobCommonMode.JobName);
            Assert.Equal(5001, status.JobCommonMode.TransactionNo);
            Assert.Equal(eComJobStatus.Printing, status.JobStatus.Status);
            Assert.Equal(eJobStatusDetail.CautionPaperEmpty, status.JobStatus.JobDetail);
            Assert.Equal(eJobInputStatus.Idle, status.JobStatus.InputStatus);
            Assert.Equal(eJobOutputStatus.Printing, status.JobStatus.OutputStatus);
            Assert.Equal(eJobRIPStatus.Exec, status.JobStatus.RipStatus);
            Assert.Equal(eJobFaxStatus.CallingStart, status.JobStatus.FaxStatus);
            Assert.Equal(eJobFaxJobStatus.Idle, status.JobStatus.FaxJobStatus);
            Assert.Equal(eJobStatusDetail.CautionPaperEmpty, output.JobStatusParaInf.JobStatus.JobDetail);

            // JobID still holds 1001, but Type_DriverJob selects by DriverJobID, so the result is
            // 1003.
            input.JobType = eComGetJobStatusType.Type_DriverJob;
            input.DriverJobID = "drv-1003";
            output = new cGetJobStatusOPData();
            Assert.Equal(-1, new Get_Job_Status().Execute(inner, input, ref output));
            Assert.Equal(1003, output.JobStatus.JobID);
            Assert.Equal(eJobStatusDetail.ErrorStapleEmpty, output.JobStatus.JobStatus.JobDetail);
            Assert.Equal(eJobFaxStatus.CommEnd, output.JobStatus.JobStatus.FaxStatus);

            // The same output object is reused. The fault for the unknown id stays readable on the
            // call instance's m_Fault.
            input.JobType = eComGetJobStatusType.Type_ActiveJob;
            input.JobID = 4242;
            Get_Job_Status unknown = new Get_Job_Status();
            Assert.Equal(-4, unknown.Execute(inner, input, ref output));
            Assert.Equal("JobNotFound", unknown.m_Fault.detail.Result.ErrorDetails);
        }

        [Fact]
        public void DeletedJobIsGoneFromTheNextList()
        {
            SoapInnerBase inner = LoggedIn();
            // Both arguments are passed by ref. LastRequest shows the factor sent as the text
            // Cancel.
            eDeleteFactor factor = eDeleteFactor.Cancel;
            cComDeleteFlg delete = new cComDeleteFlg();
            delete.DeleteNo = 1002;
            Assert.Equal(-1, new Delete_Job().Execute(inner, ref factor, ref delete));
            Assert.Contains("<JobDeleteFactor>Cancel</JobDeleteFactor>", Device.State.LastRequest);
            // After deletion the list holds 1001 and 1003, and deleting 1002 again returns -4.
            Assert.Equal(new long[] { 1001, 1003 }, JobIds(inner, JobList(eComJobType.All, eComObtainType.OffsetList, 0, 10)));
            Assert.Equal(-4, new Delete_Job().Execute(inner, ref factor, ref delete));
        }

        [Fact]
        public void JobTraceIsRecordedForAKnownJob()
        {
            SoapInnerBase inner = LoggedIn();
            cTargetStatus target = new cTargetStatus();
            // For a reservation by driver id, the server records the resolved numeric JobID 1003
            // along with the address and the port, both stored as text.
            target.JobTrace.Type = eJobTraceType.JobTraceByDriverID;
            target.JobTrace.DriverJobID = "drv-1003";
            target.JobTrace.Time = 30;
            Assert.Equal(-1, new Reserve_EventReport().Execute(inner, ref target, "localhost", 8080));
            XmlNode trace = Device.State.Document.SelectSingleNode("/DeviceState/Records/JobTrace");
            Assert.Equal("localhost", trace["Address"].InnerText);
            Assert.Equal("8080", trace["PortNo"].InnerText);
            Assert.Equal("1003", trace["JobID"].InnerText);

            target.JobTrace.Type = eJobTraceType.JobTraceByJobID;
            target.JobTrace.JobID = 1001;
            // A second reservation adds another JobTrace record instead of replacing the first. A
            // reservation for an unknown job id returns -4.
            Assert.Equal(-1, new Reserve_EventReport().Execute(inner, ref target, "localhost", 8081));
            Assert.Equal(2, Device.State.Document.SelectNodes("/DeviceState/Records/JobTrace").Count);
            target.JobTrace.JobID = 4242;
            Assert.Equal(-4, new Reserve_EventReport().Execute(inner, ref target, "localhost", 8081));
        }

        [Fact]
        public void JobIdNotificationIsRecordedOverwrittenAndCancelled()
        {
            SoapInnerBase inner = LoggedIn();
            // While a record exists, a second call with false returns -4. A call with true
            // replaces the record, leaving a single entry with port 9002.
            Assert.Equal(-1, new Set_JobID_Report_SetJobIdNotification().Execute(inner, false, "localhost", 9000));
            Assert.Equal(-4, new Set_JobID_Report_SetJobIdNotification().Execute(inner, false, "localhost", 9001));
            Assert.Equal(-1, new Set_JobID_Report_SetJobIdNotification().Execute(inner, true, "localhost", 9002));
            XmlNodeList records = Device.State.Document.SelectNodes("/DeviceState/Records/JobIdNotification");
            Assert.Single(records);
            Assert.Equal("9002", records[0]["PortNo"].InnerText);

            // Cancelling removes the record. Cancelling from a logged-out session returns -4.
            Assert.Equal(-1, new Set_JobID_Report_CancelJobIdNotification().Execute(inner));
            Assert.Null(Device.State.Document.SelectSingleNode("/DeviceState/Records/JobIdNotification"));
            Assert.Equal(-4, new Set_JobID_Report_CancelJobIdNotification().Execute(LoggedOut()));
        }

        /// <summary>
        /// Both the email and fax addresses are filled in whatever the mode, so the stored SendMode
        /// shows which one the device kept. The name contains an ampersand, which must survive XML
        /// escaping into the state document.
        /// </summary>
        private static cRegistAbbrIPData Entry(eComSendMode mode, int number)
        {
            cRegistAbbrIPData input = new cRegistAbbrIPData();
            input.Abbr.AbbrNo = number;
            input.Abbr.Name = "Tanaka & Co";
            input.Abbr.SearchKey = "tanaka";
            input.Abbr.WellUse = true;
            input.Abbr.SendConfiguration.AddressInfo.SendMode = mode;
            input.Abbr.SendConfiguration.AddressInfo.EmailMode.To = "tanaka@example.com";
            input.Abbr.SendConfiguration.AddressInfo.FaxMode.PhoneNumber = "0311112222";
            input.Abbr.FaxConfiguration.FaxCommonMode.FaxCapability = "G3";
            input.Abbr.FaxConfiguration.FaxCommonMode.CommLine.Line = eJobLine.Line1;
            input.Abbr.FaxConfiguration.FaxCommonMode.Ecm = true;
            input.Abbr.ReferLicence.ReferGroupNo = 2;
            input.Abbr.ReferLicence.ReferPossibleLevel = 1;
            return input;
        }

        [Fact]
        public void AddressEntriesAreStoredUnderTheLockOnly()
        {
            SoapInnerBase inner = LoggedIn();
            cRegistAbbrOPData output = new cRegistAbbrOPData();
            // Registration on a logged-in session returns -4 until the same session enters the
            // device lock.
            Assert.Equal(-4, new Regist_Abbr().Execute(inner, Entry(eComSendMode.Fax, 5), ref output));
            Assert.Equal(-1, new Enter_DeviceLock().Execute(inner));

            Assert.Equal(-1, new Regist_Abbr().Execute(inner, Entry(eComSendMode.Fax, 5), ref output));
            // Number 0 with CreateCondition.Auto is stored as AbbrNo 1, and a ReferGroupNo of 0
            // leaves no ReferGroupNo node in the stored entry.
            cRegistAbbrIPData email = Entry(eComSendMode.Email, 0);
            email.CreateCondition.Auto = true;
            email.Abbr.ReferLicence.ReferGroupNo = 0;
            Assert.Equal(-1, new Regist_Abbr().Execute(inner, email, ref output));

            XmlNode fax = Device.State.Document.SelectSingleNode("/DeviceState/AddressBook/Abbr[AbbrNo='5']");
            Assert.Equal("Fax", fax.SelectSingleNode("SendConfiguration/AddressInfo/SendMode").InnerText);
            Assert.Equal("0311112222", fax.SelectSingleNode("SendConfiguration/AddressInfo/FaxMode/PhoneNumber").InnerText);
            Assert.Equal("Tanaka & Co", fax["Name"].InnerText);
            Assert.Equal("true", fax["WellUse"].InnerText);
            Assert.Equal("Line1", fax.SelectSingleNode("FaxConfiguration/FaxCommonMode/CommLine/Line").InnerText);
            Assert.Equal("2", fax.SelectSingleNode("ReferLicence/ReferGroupNo").InnerText);
            XmlNode mail = Device.State.Document.SelectSingleNode("/DeviceState/AddressBook/Abbr[AbbrNo='1']");
            Assert.Equal("Email", mail.SelectSingleNode("SendConfiguration/AddressInfo/SendMode").InnerText);
            Assert.Equal("tanaka@example.com", mail.SelectSingleNode("SendConfiguration/AddressInfo/EmailMode/To").InnerText);
            Assert.Null(mail.SelectSingleNode("ReferLicence/ReferGroupNo"));

            // Registering number 5 again with OverWrite set replaces the stored entry, so its
            // SendMode reads Email.
            cRegistAbbrIPData overwrite = Entry(eComSendMode.Email, 5);
            overwrite.CreateCondition.OverWrite = true;
            Assert.Equal(-1, new Regist_Abbr().Execute(inner, overwrite, ref output));
            Assert.Equal("Email", Device.State.Document.SelectSingleNode("/DeviceState/AddressBook/Abbr[AbbrNo='5']/SendConfiguration/AddressInfo/SendMode").InnerText);
        }

        [Fact]
        public void JobListsAfterLogoutGiveTheFaultResult()
        {
            // The history call uses an empty input; -4 is expected from both calls on the
            // logged-out session.
            SoapInnerBase inner = LoggedOut();
            cGetJobListOPData jobs = new cGetJobListOPData();
            Assert.Equal(-4, new Get_Job_List().Execute(inner, JobList(eComJobType.All, eComObtainType.OffsetList, 0, 5), ref jobs));
            cGetJobhistoryListOPData history = new cGetJobhistoryListOPData();
            Assert.Equal(-4, new Get_Job_historyList().Execute(inner, new cGetJobhistoryListIPData(), ref history));
        }
    }
}
