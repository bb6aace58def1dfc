/*
 * Checks the SDK's static helpers without a device: enum text conversion, SOAP envelope parsing
 * into fault, ack and response values, XML node readers and writers, per-key session and error
 * tables, the settings-driven log writer and SoapException codes. Inputs are built inline as XML
 * strings or fresh objects. The log test alters a settings file and the current directory, both
 * shared by the process, and restores them in finally.
 */
using System;
using System.IO;
using System.Xml;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using Xunit;

namespace OpenApiSDKv3Inner.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// {0} receives the body content, so the cases below differ only in what sits inside
        /// env:Body.
        /// </summary>
        private const string Envelope = "<env:Envelope xmlns:env=\"http://schemas.xmlsoap.org/soap/envelope/\"><env:Body>{0}</env:Body></env:Envelope>";
        private const string Ns = "http://www.dradevio.com/service/OpenAPI-3-2";

        [Fact]
        public void EnumConverterMapsDeviceTextsExactlyAndTheRestToUnknown()
        {
            Assert.Equal(eComAuthType.MiddleServer, CEnumConverter.StrToComAuthType("MiddleServer"));
            // Matching is case-sensitive, and null also yields Unknown instead of throwing.
            Assert.Equal(eComAuthType.Unknown, CEnumConverter.StrToComAuthType("middleserver"));
            Assert.Equal(eComAuthType.Unknown, CEnumConverter.StrToComAuthType(null));
            Assert.Equal(eComAuthTrackType.OnWithUserAuthentication, CEnumConverter.StrToComAuthTrackType("OnWithUserAuthentication"));
            Assert.Equal(eComDeviceStatusDetail.TonerBottoleUnsetCyan, CEnumConverter.StrToComDeviceStatusDetail("TonerBottoleUnsetCyan"));
            // The @ prefix is needed because as is a C# keyword.
            Assert.Equal(eComPanelLanguage.@as, CEnumConverter.StrToComPanelLanguage("as"));
            Assert.Equal(eComPanelLanguage.Zh_Tw, CEnumConverter.StrToComPanelLanguage("Zh_Tw"));
            Assert.Equal(eJobLine.Line2, CEnumConverter.StrToJobLine("Line2"));
            Assert.Equal(eComSendMode.Fax, CEnumConverter.StrToComSendMode("Fax"));
            // Text that is not one of the enum names falls back to Unknown.
            Assert.Equal(eJobFaxStatus.Unknown, CEnumConverter.StrToJobFaxStatus("Nothing"));
        }

        [Fact]
        public void GetFaultReadsTheResultOnlyFromAFaultWithACode()
        {
            // A complete fault with a faultcode: GetFault fills every Result field from detail,
            // and IsAck reports false.
            string fault = string.Format(Envelope, "<env:Fault><faultcode>env:Client</faultcode><faultstring>bad</faultstring><detail><Result><ResultInfo>NG</ResultInfo><FaultRequest>AppReqLogin</FaultRequest><ErrorDetails>AuthIllegalPassword</ErrorDetails><ErrorDescription>wrong</ErrorDescription></Result></detail></env:Fault>");
            CFault parsed = CMessageUtility.GetFault(fault, Ns);
            Assert.Equal("env:Client", parsed.faultcode);
            Assert.Equal("bad", parsed.faultstring);
            Assert.Equal("NG", parsed.detail.Result.ResultInfo);
            Assert.Equal("AppReqLogin", parsed.detail.Result.FaultRequest);
            Assert.Equal("AuthIllegalPassword", parsed.detail.Result.ErrorDetails);
            Assert.Equal("wrong", parsed.detail.Result.ErrorDescription);
            Assert.False(CMessageUtility.IsAck(fault, Ns));

            // A Fault without a faultcode gives null. A normal response element also gives null,
            // and IsAck reports true for it.
            Assert.Null(CMessageUtility.GetFault(string.Format(Envelope, "<env:Fault><faultstring>bad</faultstring></env:Fault>"), Ns));
            string ack = string.Format(Envelope, "<m:AppResLogin xmlns:m=\"" + Ns + "\"><AuthKey>k1</AuthKey><AuthNo>7</AuthNo></m:AppResLogin>");
            Assert.Null(CMessageUtility.GetFault(ack, Ns));
            Assert.True(CMessageUtility.IsAck(ack, Ns));
            // A Fault element without the envelope prefix is still recognised: IsAck is false and
            // its faultcode is read.
            string plainFault = string.Format(Envelope, "<Fault><faultcode>Client</faultcode><detail><Result><ErrorDetails>AuthKeyInvalid</ErrorDetails></Result></detail></Fault>");
            Assert.False(CMessageUtility.IsAck(plainFault, Ns));
            Assert.Equal("Client", CMessageUtility.GetFault(plainFault, Ns).faultcode);
            Assert.Equal("k1", CMessageUtility.ExtractAuthKey(ack, Ns));
            // The path is relative to the response element. A missing node gives an empty string,
            // not null.
            Assert.Equal("7", CMessageUtility.GetResponseNode(ack, Ns, "/AuthNo"));
            Assert.Equal("", CMessageUtility.GetResponseNode(ack, Ns, "/LockKey"));
            // Malformed XML is not caught, so the parser's XmlException reaches the caller.
            Assert.Throws<XmlException>(() => CMessageUtility.IsAck("<broken", Ns));
        }

        [Fact]
        public void NodeReadersTakeTheIndexedMatchOrTheirDefault()
        {
            XmlDocument doc = new XmlDocument();
            // The first Item has Index 3 and On true. The second has Index 40000, which is above
            // short's maximum of 32767, and On "maybe".
            doc.LoadXml("<r><List><Item><Index>3</Index><On>true</On></Item><Item><Index>40000</Index><On>maybe</On></Item></List></r>");
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // Single-node readers take the first match. A missing node gives 0.
            Assert.Equal(3, CMessageUtility.GetNodeShort(doc, ns, "/Index"));
            Assert.Equal(0, CMessageUtility.GetNodeShort(doc, ns, "/Missing"));
            // The index is zero-based: index 1 picks 40000, which overflows short but fits long.
            // Index 2 is past the end and gives an empty string instead of throwing.
            Assert.Throws<OverflowException>(() => CMessageUtility.GetNodesShort(doc, ns, "/Index", 1));
            Assert.Equal(40000, CMessageUtility.GetNodesLong(doc, ns, "/Index", 1));
            Assert.Equal("", CMessageUtility.GetNodesStr(doc, ns, "/Index", 2));
            Assert.True(CMessageUtility.GetNodeBool(doc, ns, "/On"));
            // "maybe" is not a boolean text, so parsing throws FormatException.
            Assert.Throws<FormatException>(() => CMessageUtility.GetNodesBool(doc, ns, "/On", 1));
            // The path starts with the item's own element name, even though the node passed in is
            // that Item.
            Assert.Equal("3", CMessageUtility.GetNodeItemStr(doc.SelectSingleNode("//Item"), "Item/Index"));
            // An empty value produces a self-closing tag, while SetNodeTagValue always writes both
            // tags.
            Assert.Equal("<Tag/>", CMessageUtility.SetNodeValue("Tag", ""));
            Assert.Equal("<Tag></Tag>", CMessageUtility.SetNodeTagValue("Tag", ""));
            Assert.Equal("<Tag>v</Tag>", CMessageUtility.SetNodeValue("Tag", "v"));
        }

        [Fact]
        public void SessionTablesKeepEachKeyApartAndFallBackToKeyZero()
        {
            // The constructor creates a table for key 5 only.
            LoginInfo login = new LoginInfo(5);
            Assert.True(login.SetLoginUserName(5, "alice"));
            Assert.True(login.SetIsLogin(5, true));
            Assert.Equal("alice", login.GetLoginUserName(5));
            Assert.True(login.GetIsLogin(5));
            // Key 0 and the unknown key 9 both read empty. The write to key 9 then lands in key
            // 0's table, so unknown keys fall back to key 0 when reading and when writing.
            Assert.Equal("", login.GetLoginUserName(0));
            Assert.Equal("", login.GetLoginUserName(9));
            login.SetLoginUserName(9, "shared");
            Assert.Equal("shared", login.GetLoginUserName(0));
            // DataClear resets the entry but keeps the table. RemoveTable drops it, after which
            // key 5 falls back to key 0 and reads "shared".
            login.DataClear(5);
            Assert.False(login.GetIsLogin(5));
            Assert.True(login.RemoveTable(5));
            Assert.Equal("shared", login.GetLoginUserName(5));
            // An item added to the list from one fresh SoapInnerBase does not show up in the list
            // read from another fresh instance.
            new SoapInnerBase().loginInfo.GetAnsResList(0).Add("http://target");
            Assert.Empty(new SoapInnerBase().loginInfo.GetAnsResList(0));

            OpenApiErrInfo errors = new OpenApiErrInfo(3);
            // A new table starts with the description "No Error". Key 0 gives a null detail. After
            // RemoveTable, key 3 reads the starting description again.
            Assert.Equal("No Error", errors.GetDescription(3));
            Assert.True(errors.SetDetail(3, "AuthIllegalPassword"));
            Assert.True(errors.SetDescription(3, "wrong"));
            Assert.Equal("AuthIllegalPassword", errors.GetDetail(3));
            Assert.Equal("wrong", errors.GetDescription(3));
            Assert.Null(errors.GetDetail(0));
            Assert.True(errors.RemoveTable(3));
            Assert.Equal("No Error", errors.GetDescription(3));
        }

        [Fact]
        public void LogWriterFollowsTheSettingsFileInTheAppFolder()
        {
            // A unique temporary folder is made the current directory, so the log can only appear
            // in AppContext.BaseDirectory if the writer resolves both files there.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string settings = Path.Combine(AppContext.BaseDirectory, "PSNSettingData.xml");
            string log = Path.Combine(AppContext.BaseDirectory, "mine.log");
            string previous = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                // With writing on and the name mine.log, each WriteLog call after the reload adds
                // one line in call order.
                File.WriteAllText(settings, "<Settings><IsLogRequired WriteLog=\"true\" WriteLogFileName=\"mine.log\"/></Settings>");
                CLogWriter.LoadLogSettings();
                CLogWriter.WriteLog("first line");
                CLogWriter.WriteLog("second line");
                Assert.Equal(new[] { "first line", "second line" }, File.ReadAllLines(log));

                // After reloading with writing off, nothing is appended and the file keeps its two
                // lines.
                File.WriteAllText(settings, "<Settings><IsLogRequired WriteLog=\"false\" WriteLogFileName=\"\"/></Settings>");
                CLogWriter.LoadLogSettings();
                CLogWriter.WriteLog("not written");
                Assert.Equal(2, File.ReadAllLines(log).Length);
            }
            finally
            {
                // Restores a settings value and reloads it before deleting the file, so
                // CLogWriter's static settings don't keep pointing later tests at mine.log.
                File.WriteAllText(settings, "<Settings><IsLogRequired WriteLog=\"true\" WriteLogFileName=\"PSNLog.csv\"/></Settings>");
                CLogWriter.LoadLogSettings();
                File.Delete(settings);
                File.Delete(log);
                Environment.CurrentDirectory = previous;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SoapExceptionCarriesItsCodeAndFixedMessage()
        {
            // The second argument is null in every case. Code reports the numeric value of the
            // enum, and Message is a fixed text per code.
            SoapException timeout = new SoapException(SoapException.ErrorCode.SOAPERR_TIMEOUT, null);
            Assert.Equal(-3, timeout.Code);
            Assert.Equal("Connection Timeout", timeout.Message);
            Assert.Equal("Parameter Error", new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null).Message);
            Assert.Equal("Not Reserve Event", new SoapException(SoapException.ErrorCode.SOAPERR_NOTRESERVE_EVENT, null).Message);
            Assert.Equal("Cannot Connection", new SoapException(SoapException.ErrorCode.SOAPERR_LOGIN, null).Message);
        }
    }
}
