/*
 * Exercises the inner layer's device-panel jobs against a running device whose answers come from
 * its state. Each test opens a session from DeviceTestBase and runs job objects whose Execute
 * returns -1 on success, then reads the results back through other jobs. On a Locked() session,
 * creating, changing and deleting panel apps and device settings succeed; on a LoggedIn() session
 * the same calls return -4. Round trips are checked by serializing the expected and actual structs
 * with Xml and comparing the strings, so every field, nested arrays included, must survive the
 * request and the reply. Some tests change the device state between calls to reach error and
 * missing-data paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using Xunit;

namespace OpenApiSDKv3Inner.Tests
{
    public class DevPanelTests : DeviceTestBase
    {
        /// <summary>
        /// A struct as XML, so that two of them compare field by field, arrays included.
        /// </summary>
        private static string Xml<T>(T value)
        {
            // XmlSerializer writes the public members of T, where T is the static type at the call
            // site. Two values that give the same string therefore agree on every serialized
            // member and on every array element. Xml(listed) and Xml(FaxApp().AppInfo.AppInfoMini)
            // both serialize as cAppInfoMini.
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, value);
            return writer.ToString();
        }

        /// <summary>
        /// Builds a fully populated Fax-group app with an explicit Index of 5 and two address
        /// categories. A fresh copy comes from each call, so a stored app can be compared with an
        /// untouched expected value. Several strings contain &amp;, which XML must escape, so
        /// equality after the round trip shows the text came back intact.
        /// </summary>
        private static cAppInfoInner FaxApp()
        {
            cAppInfoInner app = new cAppInfoInner();
            app.AppInfo.AppInfoMini.Name = "Fax & Route";
            app.AppInfo.AppInfoMini.Entry = true;
            app.AppInfo.AppInfoMini.Index = 5;
            app.AppInfo.AppInfoMini.AppType = "Fax";
            app.AppInfo.IndexGetType = eAppIndexGetType.Dynamic;
            app.AppInfo.FuncGroup = eAppInfoFuncGroup.Fax;
            app.AppInfo.RootScrn = eAppInfoRootScrn.App_Type1;
            app.AppInfo.SetupScrn.InfoGetType = eAppInfoGetType.Static;
            app.AppInfo.SetupScrn.ButtonName = "Route";
            app.AppInfoProxy.FirstScreenFlag = true;
            app.AppInfo.ManuSetup = true;
            app.AppInfo.CommType = eAppInfoCommType.OpenAPI;
            app.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.eID_PassWord_New;
            app.AppInfo.AppCommOpenAPI.CertificationType = eAppCommOpenAPICertificationType.ID_PassWord;
            app.AppInfo.AppCommOpenAPI.ID = "router";
            app.AppInfo.AppCommOpenAPI.Password = "<router-pw>";
            app.AppInfo.AppCommOpenAPI.IP = "localhost";
            app.AppInfo.AppCommOpenAPI.Port = 70000;
            app.AppInfo.AppCommOpenAPI.Version.Major = 3;
            app.AppInfo.AppCommOpenAPI.Version.Minor = 2;
            app.AppInfo.DataTransType = eAppInfoDataTransType.Samba;
            app.AppInfo.TransFTP.Proxy = true;
            app.AppInfo.TransFTP.Passive = true;
            app.AppInfo.TransFTP.ID = "share";
            app.AppInfo.TransFTP.Password = "share-pw";
            app.AppInfo.TransFTP.Port = 445;
            app.AppInfo.TransFTP.DataTxAddress = "/in & out";
            app.AppInfo.DataControlFile = eAppInfoDataControlFile.XML;
            app.AppInfo.DataTerminal = eAppInfoDataTerminal.EndVacant;
            app.AppInfo.AppAddrRoot.CategoryNum = 2;
            // The elements are assigned in place right after the array is created, which works
            // only because cAppAddrScrn is a value type. CategoryNum matches the two categories
            // set here.
            app.AppInfo.AppAddrRoot.AppAddrScrn = new cAppAddrScrn[2];
            app.AppInfo.AppAddrRoot.AppAddrScrn[0].Index = 1;
            app.AppInfo.AppAddrRoot.AppAddrScrn[0].ButtonName = "Customers";
            app.AppInfo.AppAddrRoot.AppAddrScrn[1].Index = 2;
            app.AppInfo.AppAddrRoot.AppAddrScrn[1].ButtonName = "Suppliers & partners";
            return app;
        }

        /// <summary>
        /// Builds a FaxScan-group app that leaves AppInfoMini.Index at its default of 0, so the
        /// number it ends up with comes from the device. Each of its enum choices differs from
        /// FaxApp's, so a mix-up between the two stored apps would show in the comparisons.
        /// </summary>
        private static cAppInfoInner FaxScanApp()
        {
            cAppInfoInner app = new cAppInfoInner();
            app.AppInfo.AppInfoMini.Name = "Archive";
            app.AppInfo.AppInfoMini.AppType = "Store";
            app.AppInfo.IndexGetType = eAppIndexGetType.Static;
            app.AppInfo.FuncGroup = eAppInfoFuncGroup.FaxScan;
            app.AppInfo.RootScrn = eAppInfoRootScrn.App_Type2;
            app.AppInfo.SetupScrn.InfoGetType = eAppInfoGetType.Dynamic;
            app.AppInfo.SetupScrn.ButtonName = "Archive options";
            app.AppInfo.CommType = eAppInfoCommType.RightFax;
            app.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.eUseDeviceAuth;
            app.AppInfo.AppCommOpenAPI.CertificationType = eAppCommOpenAPICertificationType.OnlyPassword;
            app.AppInfo.AppCommOpenAPI.ID = "archive";
            app.AppInfo.AppCommOpenAPI.Password = "archive-pw";
            app.AppInfo.AppCommOpenAPI.IP = "localhost";
            app.AppInfo.AppCommOpenAPI.Port = 8443;
            app.AppInfo.DataTransType = eAppInfoDataTransType.OpenApi;
            app.AppInfo.TransFTP.ID = "none";
            app.AppInfo.TransFTP.Password = "none";
            app.AppInfo.TransFTP.DataTxAddress = "/";
            app.AppInfo.DataControlFile = eAppInfoDataControlFile.Xst;
            app.AppInfo.DataTerminal = eAppInfoDataTerminal.On;
            // XmlSerializer writes an empty array as an empty element but leaves a null array out.
            // The read-back must therefore return an empty array, not null, to compare equal;
            // CategoryNum stays 0 to match.
            app.AppInfo.AppAddrRoot.AppAddrScrn = new cAppAddrScrn[0];
            return app;
        }

        /// <summary>
        /// Sends the app to DevPanel_SetAppScreen and returns its result code. number receives
        /// output.Index, the app number in the reply, and is assigned whatever the result. auto
        /// goes to CreateCondition.Auto: in the first test, false keeps the app's own Index of 5,
        /// while true gives 2 for an app sent with Index 0.
        /// </summary>
        private static int SetApp(SoapInnerBase inner, cAppInfoInner app, bool auto, out long number)
        {
            cDevPanelSetAppScreenIPDataForProxy input = new cDevPanelSetAppScreenIPDataForProxy();
            input.CreateCondition.Auto = auto;
            input.AppInfoInner = app;
            cDevPanelSetAppScreenOPData output = new cDevPanelSetAppScreenOPData();
            int result = new DevPanel_SetAppScreen().Execute(inner, ref input, ref output);
            number = output.Index;
            return result;
        }

        /// <summary>
        /// Reads one app's full details by number and asserts that the read succeeds, so callers
        /// only handle the returned struct.
        /// </summary>
        private static cAppInfoInner Details(SoapInnerBase inner, int number)
        {
            cDevPanelGetAppScreenIPData input = new cDevPanelGetAppScreenIPData();
            input.Index = number;
            cDevPanelGetAppScreenOPDataForProxy output = new cDevPanelGetAppScreenOPDataForProxy();
            Assert.Equal(-1, new DevPanel_GetAppScreen_GetApplicationDetails().Execute(inner, ref input, ref output));
            return output.AppInnerInfo;
        }

        /// <summary>
        /// Lists the apps of one function group. Besides success, it asserts that ArraySize equals
        /// the array length, so every caller also checks the count the reply reports against the
        /// entries it actually carries.
        /// </summary>
        private static cAppInfoMini[] List(SoapInnerBase inner, eAppInfoFuncGroup group)
        {
            cDevPanelGetAppScreenListIPData input = new cDevPanelGetAppScreenListIPData();
            input.FuncGroup = group;
            cDevPanelGetAppScreenListOPData output = new cDevPanelGetAppScreenListOPData();
            Assert.Equal(-1, new DevPanel_GetAppScreenList().Execute(inner, ref input, ref output));
            Assert.Equal(output.List.ArraySize, output.List.AppInfoMini.Length);
            return output.List.AppInfoMini;
        }

        [Fact]
        public void CreatedAppsAreListedByGroupAndReadBackEqual()
        {
            SoapInnerBase inner = Locked();
            long fax, faxScan;
            // Without Auto, the returned number is the Index that FaxApp supplies, 5.
            Assert.Equal(-1, SetApp(inner, FaxApp(), false, out fax));
            Assert.Equal(5, fax);
            // With Auto, FaxScanApp's Index of 0 is not kept: the reply gives 2, and that is the
            // number Details is asked for below.
            Assert.Equal(-1, SetApp(inner, FaxScanApp(), true, out faxScan));
            Assert.Equal(2, faxScan);

            // Each group's list holds only its own apps. Fax has just the new app, FaxScan just
            // Archive, and Scan still only the app that was already in the state.
            cAppInfoMini listed = Assert.Single(List(inner, eAppInfoFuncGroup.Fax));
            Assert.Equal(Xml(FaxApp().AppInfo.AppInfoMini), Xml(listed));
            Assert.Equal(new[] { "Archive" }, List(inner, eAppInfoFuncGroup.FaxScan).Select(app => app.Name));
            Assert.Equal(new[] { "ScanToCloud" }, List(inner, eAppInfoFuncGroup.Scan).Select(app => app.Name));

            // Compares the whole stored struct, including proxy fields such as FirstScreenFlag and
            // both address categories.
            Assert.Equal(Xml(FaxApp()), Xml(Details(inner, 5)));
            cAppInfoInner expected = FaxScanApp();
            // The stored app carries the device-chosen number 2 rather than the 0 it was sent
            // with, so the expected value needs it too.
            expected.AppInfo.AppInfoMini.Index = 2;
            Assert.Equal(Xml(expected), Xml(Details(inner, 2)));
        }

        [Fact]
        public void ExtensionScreenIsReadBackEqual()
        {
            SoapInnerBase inner = Locked();
            cDevPanelSetAppScreenIPData input = new cDevPanelSetAppScreenIPData();
            // Only the app number and the setup screen are filled. App 1 is the app already in the
            // state, and the Scan list shows it.
            input.AppInfo.AppInfoMini.Index = 1;
            cSetupScrn screen = new cSetupScrn();
            screen.Title = "Scan <options>";
            screen.ItemNum = 4;
            // There are four items, one per UI kind: date-time, numeric, selection list and
            // string. Each kind's own detail block is written and read back, and on each item only
            // the block matching its UI is filled.
            screen.SetUpItem = new cSetupItem[4];
            screen.SetUpItem[0].Index = 1;
            screen.SetUpItem[0].Show = eSetupItemShow.HIDE;
            screen.SetUpItem[0].Title = "When";
            screen.SetUpItem[0].ThisSchema = "when";
            screen.SetUpItem[0].UI = eSetupItemUI.UI_DATETIME;
            screen.SetUpItem[0].DateTimeInfo.Default = eDateTimeInfoDefault.DEVICE_TIME;
            screen.SetUpItem[0].DateTimeInfo.Type = eDateTimeInfoType.DATETIME_2;
            screen.SetUpItem[0].DateTimeInfo.Message = "Pick a time";
            screen.SetUpItem[1].Index = 2;
            screen.SetUpItem[1].Show = eSetupItemShow.SHOW_ENABLE_MANDATORY_INPUT;
            screen.SetUpItem[1].Title = "Copies";
            screen.SetUpItem[1].ThisSchema = "copies";
            screen.SetUpItem[1].UI = eSetupItemUI.UI_NUMERIC;
            screen.SetUpItem[1].NumericInfo.Default = 1;
            screen.SetUpItem[1].NumericInfo.MinimumNum = 1;
            screen.SetUpItem[1].NumericInfo.MaximumNum = 99;
            screen.SetUpItem[1].NumericInfo.ShowType = eNumericInfoShowType.HIDE_SPACE_PAD;
            screen.SetUpItem[1].NumericInfo.Message = "How many";
            screen.SetUpItem[2].Index = 3;
            screen.SetUpItem[2].Show = eSetupItemShow.SHOW_DISABLE;
            screen.SetUpItem[2].Title = "Colour";
            screen.SetUpItem[2].ThisSchema = "colour";
            screen.SetUpItem[2].UI = eSetupItemUI.UI_SELECTIONLIST;
            screen.SetUpItem[2].SelectInfo.Default = 2;
            screen.SetUpItem[2].SelectInfo.Message = "Pick one";
            screen.SetUpItem[2].SelectInfo.SelectionNum = 2;
            // The selection entries are value types filled in place, and SelectionNum agrees with
            // the two entries.
            screen.SetUpItem[2].SelectInfo.Selection = new cSelection[2];
            screen.SetUpItem[2].SelectInfo.Selection[0].Index = 1;
            screen.SetUpItem[2].SelectInfo.Selection[0].Name = "Mono";
            screen.SetUpItem[2].SelectInfo.Selection[0].Schema = "mono";
            screen.SetUpItem[2].SelectInfo.Selection[1].Index = 2;
            screen.SetUpItem[2].SelectInfo.Selection[1].Name = "Colour & more";
            screen.SetUpItem[2].SelectInfo.Selection[1].Schema = "colour";
            screen.SetUpItem[3].Index = 4;
            screen.SetUpItem[3].Show = eSetupItemShow.SHOW_ENABLE;
            screen.SetUpItem[3].Title = "Tag";
            screen.SetUpItem[3].ThisSchema = "tag";
            screen.SetUpItem[3].UI = eSetupItemUI.UI_STRING;
            screen.SetUpItem[3].StringInfo.Default = "none";
            screen.SetUpItem[3].StringInfo.KeyboardType = eStringInfoKeyboardType.ASCII;
            screen.SetUpItem[3].StringInfo.MinimumLength = 2;
            screen.SetUpItem[3].StringInfo.MaximumLength = 16;
            screen.SetUpItem[3].StringInfo.ShowType = eStringInfoShowType.ASTARISK;
            screen.SetUpItem[3].StringInfo.Message = "Type a tag";
            input.AppInfo.SetupScrn = screen;
            cDevPanelSetAppScreenOPData output = new cDevPanelSetAppScreenOPData();
            Assert.Equal(-1, new DevPanel_SetAppScreen_ExtensionSetting().Execute(inner, ref input, ref output));

            cDevPanelGetAppScreenIPData get = new cDevPanelGetAppScreenIPData();
            get.Index = 1;
            cDevPanelGetAppScreenOPDataForProxy read = new cDevPanelGetAppScreenOPDataForProxy();
            Assert.Equal(-1, new DevPanel_GetAppScreen_GetApplicationExtensionSetting().Execute(inner, ref get, ref read));
            // The screen read back must match the one sent, down to the < in the title and every
            // selection entry.
            Assert.Equal(Xml(screen), Xml(read.AppInnerInfo.AppInfo.SetupScrn));

            // What Get read goes back through Set with its detail elements.
            input.AppInfo.SetupScrn = read.AppInnerInfo.AppInfo.SetupScrn;
            Assert.Equal(-1, new DevPanel_SetAppScreen_ExtensionSetting().Execute(inner, ref input, ref output));
            // A fresh output struct means the second comparison cannot pass on fields left over
            // from the first read.
            read = new cDevPanelGetAppScreenOPDataForProxy();
            Assert.Equal(-1, new DevPanel_GetAppScreen_GetApplicationExtensionSetting().Execute(inner, ref get, ref read));
            Assert.Equal(Xml(screen), Xml(read.AppInnerInfo.AppInfo.SetupScrn));

            // Setting the stored ArraySize of app 1's list to 5 makes the count disagree with the
            // items saved above. The same read then returns -7 instead of a screen.
            SetState("PanelApps/App[ApplicationInfo/BasicInfo/ApplicationNo=1]/ExtensionSettingInfo/ButtonInfoList/ArraySize", "5");
            Assert.Equal(-7, new DevPanel_GetAppScreen_GetApplicationExtensionSetting().Execute(inner, ref get, ref read));
        }

        [Fact]
        public void DocumentSettingsComeFromTheState()
        {
            // No lock is needed here: a plain logged-in session reads the document settings of app
            // 1.
            cDevPanelGetAppScreenIPData input = new cDevPanelGetAppScreenIPData();
            input.Index = 1;
            cDevPanelGetAppScreenOPDataForProxy output = new cDevPanelGetAppScreenOPDataForProxy();
            Assert.Equal(-1, new DevPanel_GetAppScreen_GetApplicationDocumentSetting().Execute(LoggedIn(), ref input, ref output));
            cAppInfoInner app = output.AppInnerInfo;
            // The flags saying which settings are enabled come back in AppInfo, while the default
            // values come back in AppInfoProxy.
            Assert.True(app.AppInfo.FaxSetup.FileFormEnable);
            Assert.False(app.AppInfo.FaxSetup.ResolutionFaxEnable);
            Assert.Equal(eEnumFaxFileFormatDefault.Tiff, app.AppInfoProxy.FaxSetup.FileFormEnum);
            Assert.Equal(eEnumFaxDefault.ResolutionFaxSuperFine, app.AppInfoProxy.FaxSetup.ResolutionFaxEnum);
            Assert.True(app.AppInfo.ScanSetup.FileFormEnable);
            Assert.True(app.AppInfo.ScanSetup.ResolutionScanEnable);
            Assert.False(app.AppInfo.ScanSetup.ColorEnable);
            Assert.Equal(eEnumFileFormatDefault.CompactPdf, app.AppInfoProxy.ScanSetup.FileFormEnum);
            Assert.Equal(eEnumDefault.Dpi400x400, app.AppInfoProxy.ScanSetup.ResolutionScanEnum);
            Assert.Equal(eEnumColorModeDefault.ScanColorGrayscale, app.AppInfoProxy.ScanSetup.ColorEnum);

            // Asking for app 9 instead of 1 returns -4, so the result depends on the requested
            // number.
            input.Index = 9;
            Assert.Equal(-4, new DevPanel_GetAppScreen_GetApplicationDocumentSetting().Execute(LoggedIn(), ref input, ref output));
        }

        [Fact]
        public void DeletedAppIsGoneFromTheList()
        {
            SoapInnerBase inner = Locked();
            cDevPanelDeleteAppScreenIPData delete = new cDevPanelDeleteAppScreenIPData();
            delete.Index = 1;
            // Deleting app 1 empties the Scan list, which held only that app. A second delete of
            // the same number returns -4.
            Assert.Equal(-1, new DevPanel_DeleteAppScreen().Execute(inner, delete));
            Assert.Empty(List(inner, eAppInfoFuncGroup.Scan));
            Assert.Equal(-4, new DevPanel_DeleteAppScreen().Execute(inner, delete));
        }

        [Fact]
        public void DevicePanelSettingsAreReadBack()
        {
            SoapInnerBase inner = Locked();
            cDevPanelDeviceSettingIPData input = new cDevPanelDeviceSettingIPData();
            input.DeviceSetting.ScanButtonName = "Scan & Send";
            input.DeviceSetting.FaxButtonName = "Fax Tools";
            input.DeviceSetting.FaxDefaultSetting = 3;
            cDevPanelDeviceSettingOPData output = new cDevPanelDeviceSettingOPData();
            // Set takes its input by value and only its output by ref. The following get
            // overwrites that same output, so the assertions see what the device stored, not what
            // was sent.
            Assert.Equal(-1, new DevPanel_SetDeviceSetting().Execute(inner, input, ref output));
            Assert.Equal(-1, new DevPanel_GetDeviceSetting().Execute(inner, ref output));
            Assert.Equal("Scan & Send", output.DeviceSetting.ScanButtonName);
            Assert.Equal("Fax Tools", output.DeviceSetting.FaxButtonName);
            Assert.Equal(3, output.DeviceSetting.FaxDefaultSetting);
            // Registration and version are not part of the input, so these values come from the
            // state.
            Assert.Equal(20, output.DeviceSetting.Registration.MaxEntry);
            Assert.Equal(1, output.DeviceSetting.Registration.Entry);
            Assert.Equal(10, output.DeviceSetting.Registration.MaxDynamic);
            Assert.Equal(2, output.DeviceSetting.Version.Major);
            Assert.Equal(4, output.DeviceSetting.Version.Minor);

            // Removing the ButtonName element from the live state document shows how the get
            // handles a missing element. The fax button name comes back null, and the separate
            // FaxDefaultSetting is still read.
            System.Xml.XmlNode buttons = Device.State.Document.SelectSingleNode("/DeviceState/CustomApplicationSetting/ButtonName");
            buttons.ParentNode.RemoveChild(buttons);
            // A fresh output struct means the null name cannot be left over from the previous get.
            output = new cDevPanelDeviceSettingOPData();
            Assert.Equal(-1, new DevPanel_GetDeviceSetting().Execute(inner, ref output));
            Assert.Null(output.DeviceSetting.FaxButtonName);
            Assert.Equal(3, output.DeviceSetting.FaxDefaultSetting);
        }

        [Fact]
        public void PanelSetsWithoutTheLockAreRefused()
        {
            // LoggedIn() gives a session without the lock, so each set, extension set, delete and
            // device-setting set below returns -4.
            SoapInnerBase inner = LoggedIn();
            long number;
            Assert.Equal(-4, SetApp(inner, FaxApp(), false, out number));
            cDevPanelSetAppScreenIPData extension = new cDevPanelSetAppScreenIPData();
            extension.AppInfo.AppInfoMini.Index = 1;
            cDevPanelSetAppScreenOPData output = new cDevPanelSetAppScreenOPData();
            Assert.Equal(-4, new DevPanel_SetAppScreen_ExtensionSetting().Execute(inner, ref extension, ref output));
            cDevPanelDeleteAppScreenIPData delete = new cDevPanelDeleteAppScreenIPData();
            delete.Index = 1;
            DevPanel_DeleteAppScreen deleter = new DevPanel_DeleteAppScreen();
            Assert.Equal(-4, deleter.Execute(inner, delete));
            // The refusal is reported through the job's m_Fault, whose ErrorDetails names the lock
            // key.
            Assert.Equal("LockKeyInvalid", deleter.m_Fault.detail.Result.ErrorDetails);
            cDevPanelDeviceSettingOPData setting = new cDevPanelDeviceSettingOPData();
            Assert.Equal(-4, new DevPanel_SetDeviceSetting().Execute(inner, new cDevPanelDeviceSettingIPData(), ref setting));
            // Scan still lists one app, so the refused delete changed nothing.
            Assert.Single(List(inner, eAppInfoFuncGroup.Scan));
        }
    }
}
