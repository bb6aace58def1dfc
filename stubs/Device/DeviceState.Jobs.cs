// Stand-in for the office device (a multifunction printer): not the device itself. Its job
// list, job history, job trace and job-ID notification records, and address book.
using System;
using System.Collections.Generic;
using System.Xml;

namespace DeviceStandIn
{
    public partial class DeviceState
    {
        private void AddJobHandlers()
        {
            m_Handlers["AppReqGetJobList"] = GetJobList;
            m_Handlers["AppReqGetJobStatus"] = GetJobStatus;
            m_Handlers["AppReqDeleteJob"] = DeleteJob;
            m_Handlers["AppReqSetJobTrace"] = SetJobTrace;
            m_Handlers["AppReqSetJobIdNotification"] = SetJobIdNotification;
            m_Handlers["AppReqCancelJobIdNotification"] = CancelJobIdNotification;
            m_Handlers["AppReqSetAbbr"] = SetAbbr;
        }

        /// <summary>
        /// The jobs (RequestItem JobList) or the finished jobs (JobHistory) of a job type, in the
        /// requested range.
        /// </summary>
        private void GetJobList(XmlElement req, XmlElement res)
        {
            string item = Text(req, "RequestItem");
            string entry = item == "JobList" ? "Job" : item == "JobHistory" ? "JobHistory" : null;
            string path = item == "JobList" ? "/*/Jobs/Job" : "/*/JobHistories/JobHistory";
            if (entry == null)
            {
                throw new DeviceFault("ParameterError", "Unknown RequestItem " + item);
            }
            string jobType = Text(req, "JobListCondition/JobType") ?? "All";
            if (jobType != "All") path += "[KindOfJob/JobType=" + XPathLiteral(jobType) + "]";
            AddList(res, entry + "List", Select(m_State.SelectNodes(path), req.SelectSingleNode("JobListCondition/ObtainCondition") as XmlElement));
        }

        private XmlElement FindJob(XmlElement req)
        {
            string jobId = Text(req, "JobID");
            string driverJobId = Text(req, "DriverJobID");
            XmlElement job = jobId != null
                ? m_State.SelectSingleNode("/*/Jobs/Job[JobID=" + XPathLiteral(jobId) + "]") as XmlElement
                : m_State.SelectSingleNode("/*/Jobs/Job[KindOfJob/JobDetail/DriverJobID=" + XPathLiteral(driverJobId ?? "") + "]") as XmlElement;
            if (job == null)
            {
                throw new DeviceFault("JobNotFound", "No such job");
            }
            return job;
        }

        private void GetJobStatus(XmlElement req, XmlElement res)
        {
            XmlElement job = FindJob(req);
            XmlElement status = Add(res, "JobStatus", null);
            foreach (string part in new[] { "JobID", "KindOfJob", "JobCommonMode", "JobStatus" })
            {
                status.AppendChild(res.OwnerDocument.ImportNode(job[part], true));
            }
        }

        private void DeleteJob(XmlElement req, XmlElement res)
        {
            XmlElement job = FindJob(req);
            job.ParentNode.RemoveChild(job);
        }

        /// <summary>
        /// Records where the device is to report the traced job.
        /// </summary>
        private void SetJobTrace(XmlElement req, XmlElement res)
        {
            XmlElement job = FindJob(req);
            XmlElement trace = AddRecord("JobTrace", req["HostInfo"]);
            Add(trace, "JobID", Text(job, "JobID"));
            Add(trace, "Time", Text(req, "Time"));
        }

        private void SetJobIdNotification(XmlElement req, XmlElement res)
        {
            XmlNode existing = m_State.SelectSingleNode("/*/Records/JobIdNotification");
            if (existing != null)
            {
                if (Text(req, "Common/OverWrite") != "true")
                {
                    throw new DeviceFault("AlreadyRegistered", "A job-ID notification is already registered");
                }
                existing.ParentNode.RemoveChild(existing);
            }
            AddRecord("JobIdNotification", req["Common"]);
        }

        private void CancelJobIdNotification(XmlElement req, XmlElement res)
        {
            XmlNode existing = m_State.SelectSingleNode("/*/Records/JobIdNotification");
            if (existing != null) existing.ParentNode.RemoveChild(existing);
        }

        /// <summary>
        /// Adds a record with the host Address and PortNo that the request names.
        /// </summary>
        private XmlElement AddRecord(string name, XmlElement host)
        {
            XmlElement records = m_State.DocumentElement["Records"] ?? Add(m_State.DocumentElement, "Records", null);
            XmlElement record = Add(records, name, null);
            Add(record, "Address", Text(host, "Address"));
            Add(record, "PortNo", Text(host, "PortNo"));
            return record;
        }

        /// <summary>
        /// Stores an address-book entry (under the lock, which CheckKeys has checked).
        /// </summary>
        private void SetAbbr(XmlElement req, XmlElement res)
        {
            XmlElement abbr = req["Abbr"];
            if (abbr == null)
            {
                throw new DeviceFault("ParameterError", "No Abbr entry");
            }
            XmlElement book = m_State.DocumentElement["AddressBook"] ?? Add(m_State.DocumentElement, "AddressBook", null);
            string number = Text(abbr, "AbbrNo");
            if (Text(req, "CreateCondition/Auto") == "true")
            {
                int free = 1;
                while (book.SelectSingleNode("Abbr[AbbrNo='" + free + "']") != null) free++;
                number = free.ToString();
                abbr["AbbrNo"].InnerText = number;
            }
            XmlNode existing = book.SelectSingleNode("Abbr[AbbrNo=" + XPathLiteral(number ?? "") + "]");
            if (existing != null)
            {
                if (Text(req, "CreateCondition/OverWrite") != "true")
                {
                    throw new DeviceFault("AlreadyRegistered", "Address " + number + " is already registered");
                }
                book.RemoveChild(existing);
            }
            book.AppendChild(m_State.ImportNode(abbr, true));
        }
    }
}
