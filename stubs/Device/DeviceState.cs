// Stand-in for the office device (a multifunction printer): not the device itself. It answers
// each SOAP request from the state file that it loaded; Set and Delete commands change that
// state in memory only.
using System;
using System.Collections.Generic;
using System.Xml;

namespace DeviceStandIn
{
    /// <summary>
    /// A request that the device refuses: answered as an env:Fault with ErrorDetails.
    /// </summary>
    public class DeviceFault : Exception
    {
        public string ErrorDetails;

        public DeviceFault(string errorDetails, string description) : base(description)
        {
            ErrorDetails = errorDetails;
        }
    }

    public partial class DeviceState
    {
        private const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly XmlDocument m_State = new XmlDocument();
        private readonly Dictionary<string, Action<XmlElement, XmlElement>> m_Handlers = new Dictionary<string, Action<XmlElement, XmlElement>>();
        private readonly HashSet<string> m_AuthKeys = new HashSet<string>();
        private long m_AuthNo;
        private string m_LockKey;

        public DeviceState(string statePath)
        {
            m_State.Load(statePath);
            m_Handlers["AppReqLogin"] = Login;
            m_Handlers["AppReqLogout"] = Logout;
            m_Handlers["AppReqEnterDeviceLock"] = EnterDeviceLock;
            m_Handlers["AppReqExitDeviceLock"] = ExitDeviceLock;
            m_Handlers["AppReqGetOpenApiVersion"] = GetOpenApiVersion;
            m_Handlers["AppReqGetFileInfo"] = GetFileInfo;
            AddJobHandlers();
            AddPanelHandlers();
        }

        /// <summary>
        /// The state document itself, so that a test can set the device up another way.
        /// </summary>
        public XmlDocument Document
        {
            get { return m_State; }
        }

        /// <summary>
        /// The lock key that the device holds now, or null when it is not locked.
        /// </summary>
        public string LockKey
        {
            get { return m_LockKey; }
        }

        /// <summary>
        /// The body of the last request that the device answered.
        /// </summary>
        public string LastRequest { get; private set; }

        public string Description()
        {
            lock (this)
            {
                return m_State.DocumentElement["Configuration"].OuterXml;
            }
        }

        /// <summary>
        /// Answers one SOAP request body; fault is true when the answer is an env:Fault.
        /// </summary>
        public string Answer(string body, out bool fault)
        {
            lock (this)
            {
                LastRequest = body;
                string command = "";
                XmlDocument reply = new XmlDocument();
                XmlElement envelope = reply.CreateElement("env", "Envelope", SoapEnvelope);
                reply.AppendChild(envelope);
                XmlElement replyBody = reply.CreateElement("env", "Body", SoapEnvelope);
                envelope.AppendChild(replyBody);
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.XmlResolver = null;
                    request.LoadXml(body);
                    XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
                    ns.AddNamespace("env", SoapEnvelope);
                    XmlElement req = request.SelectSingleNode("/env:Envelope/env:Body/*", ns) as XmlElement;
                    if (req == null || !req.LocalName.StartsWith("AppReq"))
                    {
                        throw new DeviceFault("MessageFormatError", "No AppReq element in the body");
                    }
                    command = req.LocalName;
                    CheckKeys(req);
                    XmlElement res = reply.CreateElement("m", "AppRes" + command.Substring(6), MessageNamespace());
                    replyBody.AppendChild(res);
                    Action<XmlElement, XmlElement> handler;
                    if (m_Handlers.TryGetValue(command, out handler))
                    {
                        handler(req, res);
                    }
                    else
                    {
                        CopyStoredReply(req, res);
                    }
                    fault = false;
                }
                catch (Exception ex)
                {
                    replyBody.RemoveAll();
                    DeviceFault deviceFault = ex as DeviceFault ?? new DeviceFault("MessageFormatError", ex.Message);
                    replyBody.AppendChild(Fault(reply, command, deviceFault));
                    fault = true;
                }
                return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + reply.OuterXml;
            }
        }

        private string MessageNamespace()
        {
            XmlNode version = m_State.SelectSingleNode("/*/Configuration/Version");
            return string.Format("http://www.dradevio.com/service/OpenAPI-{0}-{1}",
                version.SelectSingleNode("Major").InnerText, version.SelectSingleNode("Minor").InnerText);
        }

        private static XmlElement Fault(XmlDocument reply, string command, DeviceFault fault)
        {
            XmlElement element = reply.CreateElement("env", "Fault", SoapEnvelope);
            Add(element, "faultcode", "env:Client");
            Add(element, "faultstring", fault.Message);
            XmlElement result = Add(Add(element, "detail", null), "Result", null);
            Add(result, "ResultInfo", "NG");
            Add(result, "FaultRequest", command);
            Add(result, "ErrorDetails", fault.ErrorDetails);
            Add(result, "ErrorDescription", fault.Message);
            return element;
        }

        /// <summary>
        /// An AuthKey that the request carries must be one that was issued and not logged out;
        /// a LockKey must be the current lock's.
        /// </summary>
        private void CheckKeys(XmlElement req)
        {
            XmlNode authKey = req.SelectSingleNode("OperatorInfo/AuthKey");
            if (authKey != null && !m_AuthKeys.Contains(authKey.InnerText))
            {
                throw new DeviceFault("AuthKeyInvalid", "The AuthKey is not valid");
            }
            XmlNode lockKey = req.SelectSingleNode("LockKey");
            if (lockKey != null && (m_LockKey == null || lockKey.InnerText != m_LockKey))
            {
                throw new DeviceFault("LockKeyInvalid", "The device is not locked with this LockKey");
            }
        }

        /// <summary>
        /// Answers a Get command from the state's Replies: the entry named after the command (and
        /// its RequestItem, where one command serves several jobs) is copied into the reply.
        /// </summary>
        private void CopyStoredReply(XmlElement req, XmlElement res)
        {
            string item = Text(req, "RequestItem");
            foreach (XmlElement stored in m_State.SelectNodes("/*/Replies/" + req.LocalName))
            {
                if (item == null || stored.GetAttribute("RequestItem") == item)
                {
                    CopyChildren(stored, res);
                    return;
                }
            }
            throw new DeviceFault("NotSupported", "The device does not support " + req.LocalName);
        }

        private void GetOpenApiVersion(XmlElement req, XmlElement res)
        {
            XmlElement version = Add(res, "ProtocolVersion", null);
            Add(version, "Major", Text(m_State.DocumentElement, "Configuration/Version/Major"));
            Add(version, "Minor", Text(m_State.DocumentElement, "Configuration/Version/Minor"));
        }

        /// <summary>
        /// The downloaded fonts or macros of one PDL, in the requested range.
        /// </summary>
        private void GetFileInfo(XmlElement req, XmlElement res)
        {
            string item = Text(req, "RequestItem");
            XmlNode files = m_State.SelectSingleNode("/*/FileInfo[@RequestItem=" + XPathLiteral(item ?? "")
                + " and @PdlType=" + XPathLiteral(Text(req, "PdlType") ?? "") + "]");
            if (files == null)
            {
                throw new DeviceFault("NotSupported", "No such file information");
            }
            AddList(res, "Download" + item + "List", Select(files.SelectNodes("*"), req["ObtainCondition"]));
        }

        /// <summary>
        /// The entries that an ObtainCondition asks for: OffsetList takes Length entries from the
        /// 0-based Start, IndexList the entries at positions Start to End (1-based, inclusive),
        /// SpecifiedNo the entry whose JobID is that number; without a condition, all.
        /// </summary>
        private static List<XmlElement> Select(XmlNodeList entries, XmlElement condition)
        {
            List<XmlElement> all = new List<XmlElement>();
            foreach (XmlElement entry in entries) all.Add(entry);
            string type = condition == null ? null : Text(condition, "Type");
            if (type == null) return all;
            if (type == "OffsetList")
            {
                int start = Math.Min(Math.Max(int.Parse(Text(condition, "OffsetRange/Start")), 0), all.Count);
                int length = Math.Min(Math.Max(int.Parse(Text(condition, "OffsetRange/Length")), 0), all.Count - start);
                return all.GetRange(start, length);
            }
            if (type == "IndexList")
            {
                int first = Math.Max(int.Parse(Text(condition, "IndexRange/Start")), 1);
                int last = Math.Min(int.Parse(Text(condition, "IndexRange/End")), all.Count);
                return first > last ? new List<XmlElement>() : all.GetRange(first - 1, last - first + 1);
            }
            if (type == "SpecifiedNo")
            {
                string number = Text(condition, "SpecifiedNo");
                return all.FindAll(entry => Text(entry, "JobID") == number);
            }
            throw new DeviceFault("ParameterError", "Unknown ObtainCondition " + type);
        }

        /// <summary>
        /// Adds a list element holding ArraySize and copies of the entries.
        /// </summary>
        private static void AddList(XmlElement res, string name, List<XmlElement> entries)
        {
            XmlElement list = Add(res, name, null);
            Add(list, "ArraySize", entries.Count.ToString());
            foreach (XmlElement entry in entries)
            {
                list.AppendChild(res.OwnerDocument.ImportNode(entry, true));
            }
        }

        private void Login(XmlElement req, XmlElement res)
        {
            XmlElement accounts = m_State.DocumentElement["Accounts"];
            string customId = Text(req, "CustomSetting/Id");
            string userName = Text(req, "OperatorInfo/UserName");
            if (customId != null && string.IsNullOrEmpty(userName))
            {
                if (customId != Text(accounts, "MiddleServerScreenId"))
                {
                    throw new DeviceFault("AuthServerAuthFailure", "The middle server refused the login");
                }
            }
            else
            {
                string userType = Text(req, "OperatorInfo/UserType");
                string trackName = Text(req, "OperatorInfo/TrackName");
                bool userGiven = !string.IsNullOrEmpty(userName) || userType != null;
                bool found = userGiven || !string.IsNullOrEmpty(trackName);
                if (userGiven)
                {
                    found = false;
                    userType = userType ?? "User";
                    foreach (XmlElement account in accounts.SelectNodes("Account"))
                    {
                        if (Text(account, "UserType") == userType
                            && (userType != "User" || Text(account, "UserName") == userName))
                        {
                            found = (Text(account, "Password") ?? "") == (Text(req, "OperatorInfo/Password") ?? "");
                        }
                    }
                }
                if (!string.IsNullOrEmpty(trackName))
                {
                    XmlNode track = accounts.SelectSingleNode("Track[Name=" + XPathLiteral(trackName) + "]");
                    found = found && track != null && Text(track, "Password") == (Text(req, "OperatorInfo/TrackPassword") ?? "");
                }
                if (!found)
                {
                    throw new DeviceFault("AuthIllegalPassword", "The user name or password is wrong");
                }
            }
            string authKey = Guid.NewGuid().ToString("N");
            m_AuthKeys.Add(authKey);
            Add(res, "AuthKey", authKey);
            Add(res, "AuthNo", (++m_AuthNo).ToString());
        }

        private void Logout(XmlElement req, XmlElement res)
        {
            m_AuthKeys.Remove(Text(req, "OperatorInfo/AuthKey") ?? "");
        }

        private void EnterDeviceLock(XmlElement req, XmlElement res)
        {
            if (m_LockKey != null)
            {
                throw new DeviceFault("DeviceLocked", "The device is already locked");
            }
            m_LockKey = Guid.NewGuid().ToString("N");
            Add(res, "LockKey", m_LockKey);
        }

        private void ExitDeviceLock(XmlElement req, XmlElement res)
        {
            // CheckKeys has already refused a LockKey other than the current one.
            if (m_LockKey == null)
            {
                throw new DeviceFault("LockKeyInvalid", "The device is not locked");
            }
            m_LockKey = null;
        }

        internal static XmlElement Add(XmlElement parent, string name, string value)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            if (value != null) element.InnerText = value;
            parent.AppendChild(element);
            return element;
        }

        internal static void CopyChildren(XmlElement from, XmlElement to)
        {
            foreach (XmlNode child in from.ChildNodes)
            {
                to.AppendChild(to.OwnerDocument.ImportNode(child, true));
            }
        }

        internal static string Text(XmlNode node, string path)
        {
            XmlNode found = node.SelectSingleNode(path);
            return found == null ? null : found.InnerText;
        }

        internal static string XPathLiteral(string value)
        {
            return "'" + value + "'";
        }
    }
}
