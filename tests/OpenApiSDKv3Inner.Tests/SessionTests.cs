/*
 * Exercises the inner SDK's connect and login operations against a device fixture inherited from
 * DeviceTestBase, where each test shapes the device's replies through SetState paths before
 * calling an operation. ConnectTests builds a connection description and a protocol version list,
 * calls Connect.Execute and checks the agreed version, the message namespace and the failure
 * codes. LoginTests covers admin, user, track, middle-server and OpenAPI logins, logout,
 * disconnect, the auth capability reply and the device lock. Each test checks the returned integer
 * code, where -1 marks every passing call, and the key, auth number or fault details left on the
 * SoapInnerBase.
 */
using System;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using Xunit;

namespace OpenApiSDKv3Inner.Tests
{
    /// <summary>
    /// Connection tests call Connect.Execute directly through the helper below, so they can inspect
    /// the session and output even when the connect fails.
    /// </summary>
    public class ConnectTests : DeviceTestBase
    {
        /// <summary>
        /// Creates a fresh session and connection description for each call and returns Connect's
        /// code unchanged, handing back the session and output through out parameters so a failed
        /// connect can still be examined. simWin is passed straight through to Execute.
        /// </summary>
        private static int Connect(string host, cConnectVersionList versions, bool simWin, out SoapInnerBase inner, out cConnectOPData output)
        {
            inner = new SoapInnerBase();
            cConnectionInf connection = new cConnectionInf();
            connection.IPAddress = host;
            connection.ComInf.ConnectVersionList = versions;
            output = new cConnectOPData();
            return new Connect().Execute(ref inner, connection, ref output, simWin);
        }

        /// <summary>
        /// Turns version strings into a version list, so "3.1" splits into Major 3 and Minor 1.
        /// ArraySize is set to the entry count to match the array. Each string needs a dot and
        /// numeric parts on both sides, or the index or short.Parse throws.
        /// </summary>
        private static cConnectVersionList Versions(params string[] versions)
        {
            cConnectVersionList list = new cConnectVersionList();
            list.ArraySize = (short)versions.Length;
            list.ConnectVersion = new cConnectVersion[versions.Length];
            for (int i = 0; i < versions.Length; i++)
            {
                string[] parts = versions[i].Split('.');
                list.ConnectVersion[i].ProtocolVersion.Major = short.Parse(parts[0]);
                list.ConnectVersion[i].ProtocolVersion.Minor = short.Parse(parts[1]);
            }
            return list;
        }

        [Fact]
        public void ConnectTakesTheDescriptionsVersionProductAndAuthCapability()
        {
            SoapInnerBase inner;
            cConnectOPData output;
            // With an empty version list the agreed version comes back as 3.2 along with the
            // product ID, and the session's namespace takes on that minor version.
            Assert.Equal(-1, Connect("127.0.0.1", new cConnectVersionList(), false, out inner, out output));
            Assert.Equal(1, output.ComInf.ConnectVersionList.ArraySize);
            Assert.Equal(3, output.ComInf.ConnectVersionList.ConnectVersion[0].ProtocolVersion.Major);
            Assert.Equal(2, output.ComInf.ConnectVersionList.ConnectVersion[0].ProtocolVersion.Minor);
            Assert.Equal("DV-C4050", output.ComInf.ProductID);
            Assert.Equal("DV-C4050", output.ComInf.ConnectVersionList.ConnectVersion[0].ProductID);
            Assert.Equal(eComAuthType.Device, output.GetAuthCapaInf.AuthType);
            Assert.Equal(1000, output.AuthCapaParaInf.MaxEntry);
            Assert.Equal("http://www.dradevio.com/service/OpenAPI-3-2", inner.m_MessageNamespace);
        }

        [Fact]
        public void ConnectAgreesOnTheHighestRequestedVersionThatTheDeviceOffers()
        {
            SoapInnerBase inner;
            cConnectOPData output;
            // Asking for 3.1 and 3.5 settles on 3.1, so 3.5 is not one the device offers. Asking
            // for 3.5 alone leaves nothing to agree on and gives -5.
            Assert.Equal(-1, Connect("127.0.0.1", Versions("3.1", "3.5"), false, out inner, out output));
            Assert.Equal(1, output.ComInf.ConnectVersionList.ConnectVersion[0].ProtocolVersion.Minor);
            Assert.Equal("http://www.dradevio.com/service/OpenAPI-3-1", inner.m_MessageNamespace);
            Assert.Equal(-5, Connect("127.0.0.1", Versions("3.5"), false, out inner, out output));
        }

        [Fact]
        public void ConnectWithSimWinUsesTheFixedVersion()
        {
            SoapInnerBase inner;
            cConnectOPData output;
            // The device's minor version is set to 1, yet the simWin path still reports 2 with an
            // empty product ID, so that path does not take the device's version.
            SetState("Configuration/Version/Minor", "1");
            Assert.Equal(-1, Connect("127.0.0.1", new cConnectVersionList(), true, out inner, out output));
            Assert.Equal(2, output.ComInf.ConnectVersionList.ConnectVersion[0].ProtocolVersion.Minor);
            Assert.Equal("", output.ComInf.ProductID);
        }

        [Fact]
        public void ConnectReachesAnIPv6Host()
        {
            // A login succeeding over the IPv6 loopback address shows the connected session is
            // usable, not just that the connect returned.
            SoapInnerBase inner = Connect("::1");
            Assert.Equal(-1, new Login().Execute(ref inner, AdminPassword));
        }

        [Fact]
        public void ConnectOverSslKeepsTheDevicesCertificate()
        {
            // Once the device is configured for SSL, the session's port becomes 50003. The
            // certificate read back must be valid now by its notBefore and notAfter dates.
            SetState("Configuration/OpenApiConfiguration/Ssl", "true");
            SoapInnerBase inner = Connect();
            Assert.Equal(50003, inner.m_Port);
            Assert.Equal(-1, new Login().Execute(ref inner, AdminPassword));

            cGetDevSSLCertificateOPData certificate = new cGetDevSSLCertificateOPData();
            Assert.Equal(-1, new Get_DevSSLCertificate().Execute(inner, ref certificate));
            Assert.Contains("CN=Device Stand-In", certificate.tbsCertificateInf.Issuer);
            Assert.Contains("CN=Device Stand-In", certificate.tbsCertificateInf.Subject);
            Assert.True(DateTime.Parse(certificate.tbsCertificateInf.Validity.notBefore) < DateTime.Now);
            Assert.True(DateTime.Parse(certificate.tbsCertificateInf.Validity.notAfter) > DateTime.Now);
        }

        [Fact]
        public void ConnectFailsWithoutHostOrDevice()
        {
            SoapInnerBase inner;
            cConnectOPData output;
            // An empty host gives -4. After Device.Stop the connect gives -5, and the session
            // records GetOpenApiVersionByHttp as the API that failed.
            Assert.Equal(-4, Connect("", new cConnectVersionList(), false, out inner, out output));
            Device.Stop();
            Assert.Equal(-5, Connect("127.0.0.1", new cConnectVersionList(), false, out inner, out output));
            Assert.Equal("GetOpenApiVersionByHttp", inner.m_LastErrorApi);
        }
    }

    /// <summary>
    /// Login tests start from sessions built by the base class helpers and vary one input at a time
    /// to reach each result code.
    /// </summary>
    public class LoginTests : DeviceTestBase
    {
        /// <summary>
        /// Builds a valid auth login for an enabled regular user in English. The refusal tests copy
        /// it and change a single field.
        /// </summary>
        private static cLoginInf UserLogin(string name, string password)
        {
            cLoginInf login = new cLoginInf();
            login.LoginType = eLoginType.Auth;
            login.Language = EnumComPanelLanguage.En;
            login.LoginAuthInf.UserEnable = true;
            login.LoginAuthInf.User.UserType = EnumUserType.User;
            login.LoginAuthInf.User.UserName = name;
            login.LoginAuthInf.User.Password = password;
            return login;
        }

        [Fact]
        public void AdminLoginGivesAKeyOrTheIllegalPasswordCode()
        {
            // A good admin password leaves a non-empty key and a positive auth number on the
            // session. A wrong one returns -6, clears the key and stores the device's fault detail
            // and the failing request.
            SoapInnerBase inner = Connect();
            Assert.Equal(-1, new Login().Execute(ref inner, AdminPassword));
            Assert.False(string.IsNullOrEmpty(inner.m_AuthKey));
            Assert.True(inner.m_AuthNo > 0);

            Assert.Equal(-6, new Login().Execute(ref inner, "wrong"));
            Assert.Equal("", inner.m_AuthKey);
            Assert.Equal("AuthIllegalPassword", inner.LastOapError_ErrorDetails);
            Assert.Equal("AppReqLogin", inner.LastOapError_FaultRequest);
        }

        [Fact]
        public void UserLoginChecksTheCapabilityThenLogsInDirectly()
        {
            SoapInnerBase inner = Connect();
            cLoginOPData output = new cLoginOPData();
            // The auth number from the output is copied onto the session. The lock succeeding
            // afterwards shows the session now counts as logged in.
            Assert.Equal(-1, new Login().Execute(inner, UserLogin("alice", "alice-pw"), ref output));
            Assert.True(output.AuthNo > 0);
            Assert.Equal(output.AuthNo, inner.m_AuthNo);
            Assert.Equal(-1, new Enter_DeviceLock().Execute(inner));
        }

        [Fact]
        public void UserLoginRefusesRequestsThatTheCapabilityRulesOut()
        {
            SoapInnerBase inner = Connect();
            cLoginOPData output = new cLoginOPData();

            // Each variant differs from a valid login in one field: a Track login type gives -11,
            // a Track user type gives -4, and UserEnable false gives -4.
            cLoginInf track = UserLogin("alice", "alice-pw");
            track.LoginType = eLoginType.Track;
            Assert.Equal(-11, new Login().Execute(inner, track, ref output));

            cLoginInf trackUser = UserLogin("alice", "alice-pw");
            trackUser.LoginAuthInf.User.UserType = EnumUserType.Track;
            Assert.Equal(-4, new Login().Execute(inner, trackUser, ref output));

            cLoginInf nothing = UserLogin("alice", "alice-pw");
            nothing.LoginAuthInf.UserEnable = false;
            Assert.Equal(-4, new Login().Execute(inner, nothing, ref output));

            // SetState changes stay in effect for the rest of the test, so the final auth-type
            // case also runs with Public turned off. With AuthType None the login gives -10 and no
            // key is left on the session.
            SetState("Replies/AppReqGetAuthCapability/AuthCapability/Public", "false");
            cLoginInf publicUser = UserLogin("", "");
            publicUser.LoginAuthInf.User.UserType = EnumUserType.Public;
            Assert.Equal(-4, new Login().Execute(inner, publicUser, ref output));

            SetState("Replies/AppReqGetAuthCapability/AuthCapability/AuthType", "None");
            Assert.Equal(-10, new Login().Execute(inner, UserLogin("alice", "alice-pw"), ref output));
            Assert.True(string.IsNullOrEmpty(inner.m_AuthKey));
        }

        [Fact]
        public void UserLoginGoesThroughTheMiddleServerWhenTheDeviceUsesOne()
        {
            // The capability is switched to MiddleServer before connecting, so this login takes
            // the middle-server route. It succeeds even though the password is "ignored".
            SetState("Replies/AppReqGetAuthCapability/AuthCapability/AuthType", "MiddleServer");
            SoapInnerBase inner = Connect();
            cLoginOPData output = new cLoginOPData();
            cLoginInf login = UserLogin("alice", "ignored");
            login.CustomSetting.Id = "screen-07";
            Assert.Equal(-1, new Login().Execute(inner, login, ref output));
            Assert.True(output.AuthNo > 0);
        }

        [Fact]
        public void OpenAPILoginSendsTrackAndUserCredentials()
        {
            SoapInnerBase inner = Connect();
            // Track name and track password are both enabled and sent with the user's credentials.
            // The key is copied onto the session, and a wrong track password gives -6.
            sLogin login = new sLogin();
            login.Timeout = 60;
            login.UserName = "alice";
            login.Password = "alice-pw";
            login.TrackName = "sales";
            login.TrackNameEnable = true;
            login.TrackPassword = "sales-pw";
            login.TrackPasswordEnable = true;
            OpenAPILogin openApi = new OpenAPILogin();
            Assert.Equal(-1, openApi.Execute(inner, login));
            Assert.Equal(openApi.m_AuthKey, inner.m_AuthKey);

            login.TrackPassword = "wrong";
            Assert.Equal(-6, new OpenAPILogin().Execute(inner, login));
        }

        [Fact]
        public void MiddleServerLoginSendsTheCustomSetting()
        {
            SoapInnerBase inner = Connect();
            sLogin login = new sLogin();
            login.Timeout = 60;
            // There is one value list holding one value that contains an ampersand. The
            // LastRequest check shows it was XML-escaped in the request. A different custom
            // setting Id gives -25.
            login.CustomSetting.Id = "screen-07";
            login.CustomSetting.ValueListList.ArraySize = 1;
            login.CustomSetting.ValueListList.ValueList = new cControlValueList[1];
            login.CustomSetting.ValueListList.ValueList[0].Id = "code";
            login.CustomSetting.ValueListList.ValueList[0].ArraySize = 1;
            login.CustomSetting.ValueListList.ValueList[0].Value = new[] { "R&D" };
            MiddleServerLogin middle = new MiddleServerLogin();
            Assert.Equal(-1, middle.Execute(inner, login));
            Assert.Equal(middle.m_AuthKey, inner.m_AuthKey);
            Assert.Contains("<Value>R&amp;D</Value>", Device.State.LastRequest);

            login.CustomSetting.Id = "other";
            Assert.Equal(-25, new MiddleServerLogin().Execute(inner, login));
        }

        [Fact]
        public void LogoutAndDisconnectEndTheKey()
        {
            // A logged-out session cannot take the lock (-4). Disconnect ends the key in the same
            // way, and Logout with an empty key gives -12.
            SoapInnerBase inner = LoggedOut();
            Assert.Equal(-4, new Enter_DeviceLock().Execute(inner));

            inner = LoggedIn();
            Assert.Equal(-1, new Disconnect().Execute(inner));
            Assert.Equal(-4, new Enter_DeviceLock().Execute(inner));

            inner.m_AuthKey = "";
            Assert.Equal(-12, new Logout().Execute(inner));
        }

        [Fact]
        public void AuthCapabilityGivesTheDevicesSettingsAndServers()
        {
            SoapInnerBase inner = Connect();
            cGetAuthCapabilityOPData output = new cGetAuthCapabilityOPData();
            // The reply lists two authentication servers; the second has Index 2 and is named
            // ldap-backup. Setting the reply's ArraySize to 1 makes the same call return -7.
            Assert.Equal(-1, new Get_AuthCapability().Execute(inner, ref output));
            Assert.True(output.AuthCapability.EntryEnable);
            Assert.Equal(500, output.AuthCapability.MaxAuth);
            Assert.Equal(100, output.AuthCapability.MaxTrack);
            Assert.Equal(eComAuthTrackType.None, output.AuthCapability.TrackType);
            Assert.True(output.AuthCapability.Public);
            Assert.False(output.AuthCapability.BoxAdmin);
            Assert.Equal(2, output.AuthCapability.MiddleServerRenewalFlag);
            Assert.Equal(2, output.AuthCapability.AuthenticationServerInfoList.ArraySize);
            Assert.Equal(2, output.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo[1].Index);
            Assert.Equal("ldap-backup", output.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo[1].ServerName);

            SetState("Replies/AppReqGetAuthCapability/AuthCapability/AuthenticationServerInfoList/ArraySize", "1");
            Assert.Equal(-7, new Get_AuthCapability().Execute(inner, ref output));
        }

        [Fact]
        public void DeviceLockIsTakenOnceAndReleasedWithItsKey()
        {
            // The session's lock key matches the one the device holds, and a second logged-in
            // session cannot take the lock (-4). Exit clears the device's key, so exiting again
            // with the same key gives -4 with LockKeyInvalid in the fault.
            SoapInnerBase inner = Locked();
            Assert.Equal(Device.State.LockKey, inner.m_LockKey);
            Assert.Equal(-4, new Enter_DeviceLock().Execute(LoggedIn()));

            Assert.Equal(-1, new Exit_DeviceLock().Execute(inner));
            Assert.Null(Device.State.LockKey);
            Exit_DeviceLock again = new Exit_DeviceLock();
            Assert.Equal(-4, again.Execute(inner));
            Assert.Equal("LockKeyInvalid", again.m_Fault.detail.Result.ErrorDetails);
        }
    }
}
