/*
 * Checks the inner layer's device-information jobs against the running device. Each test opens a
 * session from DeviceTestBase and runs a Get job whose Execute returns -1 on success. It then
 * compares the filled output struct with values held in the device state. Most replies are typed
 * structs, but the network setting keeps each area as raw XmlElement arrays. Font and macro reads
 * take a PDL and an offset range and return only the entries inside it. The last two tests cover a
 * session after logout, where jobs return -4, -7 or -8 and the checked ones report AuthKeyInvalid,
 * and a stopped device, where each tried job returns -7.
 */
using System;
using System.Linq;

using DRADEVIO.OpenApiSDKv3.Inner;
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using Xunit;

namespace OpenApiSDKv3Inner.Tests
{
    public class DeviceInfoTests : DeviceTestBase
    {
        [Fact]
        public void DeviceStatusFillsEverySection()
        {
            cGetDeviceStatusOPData output = new cGetDeviceStatusOPData();
            Assert.Equal(-1, new Get_DeviceStatus().Execute(LoggedIn(), ref output));
            cDeviceStatus status = output.DeviceStatus;
            // The status is checked section by section. Printer and scanner each give a detail, a
            // state and a numeric error code; then come the system lock flags, the power modes and
            // the temporary-rescue switches for the trays and stapler.
            Assert.Equal(eComDeviceStatusDetail.TonerNearEmptyCyan, status.PrinterStatus.Detail);
            Assert.Equal(eDevicePrinterStatus.Caution, status.PrinterStatus.State);
            Assert.Equal(1201, status.PrinterStatus.ErrorCode);
            Assert.Equal(eComDeviceStatusDetail.AdfJamFeed, status.ScannerStatus.Detail);
            Assert.Equal(eDeviceScannerStatus.Error1, status.ScannerStatus.State);
            Assert.Equal(3002, status.ScannerStatus.ErrorCode);
            Assert.True(status.SystemStatus.DeviceLock);
            Assert.True(status.SystemStatus.TwainLock);
            Assert.False(status.SystemStatus.AdminMode);
            Assert.True(status.PowerStatus.LowPower);
            Assert.False(status.PowerStatus.Sleep);
            Assert.Equal(eComOnOffEnabled.On, status.TemporaryRescue.Tray1);
            Assert.Equal(eComOnOffEnabled.Off, status.TemporaryRescue.Tray2);
            Assert.Equal(eComOnOffEnabled.On, status.TemporaryRescue.Staple);
        }

        [Fact]
        public void DeviceGeneralCombinesItsFourRequests()
        {
            cGetDeviceGeneralOPData output = new cGetDeviceGeneralOPData();
            // One job fills product identity, contacts, clock, market, paper-size types and the
            // version list, all read from a single output struct.
            Assert.Equal(-1, new Get_Device_General().Execute(LoggedIn(), ref output));
            cGeneralInf general = output.GetGeneralInf;
            Assert.Equal("Dradevio Office Systems", general.Company);
            Assert.Equal("DV-C4050 MFP", general.ProductName);
            Assert.Equal("DV-C4050", general.ProductID);
            Assert.Equal("SN0042-7731", general.SerialNumber);
            Assert.Equal(eExternalIfMode.Mode2, general.ExternalIfMode);
            Assert.Equal("Facilities desk, ext. 4410", general.GeneralContact.Info);
            Assert.Equal("it-help@example.com", general.UserContanct.Contact);
            Assert.Equal(2026, general.Time.Year);
            Assert.Equal(15, general.Time.Second);
            Assert.Equal(eMarketArea.Japan, general.MarketArea);
            Assert.Equal(eFls.Fls3, general.Fls);
            Assert.Equal(eType8K.k8_2, general.Type8K);
            Assert.Equal(eType16K.k16_4, general.Type16K);
            // ArraySize is checked together with the entries, and Version[1] indexes the second
            // entry of the list.
            Assert.Equal(2, general.VersionInf.ArraySize);
            Assert.Equal("Panel", general.VersionInf.Version[1].Name);
            Assert.Equal("P-3.10", general.VersionInf.Version[1].Code);
        }

        [Fact]
        public void ControllerInfGivesControllersReportsAndPdls()
        {
            cGetControllerInfOPData output = new cGetControllerInfOPData();
            // Three lists come back in one struct, each with its own ArraySize. The report list is
            // compared in order as an enum array.
            Assert.Equal(-1, new Get_ControllerInf().Execute(LoggedIn(), ref output));
            cControllerInfList list = output.ControllerInfList;
            Assert.Equal(2, list.ControllerDetailList.ArraySize);
            Assert.Equal(eControllerType.Fax, list.ControllerDetailList.ControllerInfo[1].Type);
            Assert.Equal("FaxBoard", list.ControllerDetailList.ControllerInfo[1].Name);
            Assert.Equal("1.4.2", list.ControllerDetailList.ControllerInfo[1].Version);
            Assert.Equal(3, list.ReportPrintList.ArraySize);
            Assert.Equal(new[] { eReportPrint.ReportPrint_Configuration, eReportPrint.ReportPrint_PclFontList, eReportPrint.ReportPrint_PSDemoPage },
                list.ReportPrintList.ReportPrint);
            Assert.Equal(2, list.PdlInfoList.ArraySize);
            Assert.Equal(ePdlType.PdlTyoe_PclXl, list.PdlInfoList.PdlInfo[0].PdlType);
            Assert.Equal("3016", list.PdlInfoList.PdlInfo[1].Version);
            Assert.Equal(eControllerInfo.ControllerInfo_Peerless, list.PdlInfoList.PdlInfo[1].ControllerInfo);
        }

        [Fact]
        public void SupportFunctionAndSystemConnectionGiveTheDevicesFlags()
        {
            SoapInnerBase inner = LoggedIn();
            cGetSupportFunctionOPData functions = new cGetSupportFunctionOPData();
            Assert.Equal(-1, new Get_SupportFunction().Execute(inner, ref functions));
            Assert.True(functions.SupportFunction.Copy);
            Assert.True(functions.SupportFunction.Ifax);
            Assert.False(functions.SupportFunction.Fax2);
            // Most support entries are bools, but IpAddressFax is an on/off enum.
            Assert.Equal(eComOnOffEnabled.On, functions.SupportFunction.IpAddressFax);

            cGetSystemConnection connection = new cGetSystemConnection();
            // Get_SystemConnection fills a cGetSystemConnection directly rather than an OPData
            // wrapper, so its flags sit on the struct itself.
            Assert.Equal(-1, new Get_SystemConnection().Execute(inner, ref connection));
            Assert.True(connection.MobilePrint);
            Assert.False(connection.PrefixSuffix);
        }

        [Fact]
        public void InterfaceSettingGivesEachEnabledInterface()
        {
            cGetInterfaceSettingOPData output = new cGetInterfaceSettingOPData();
            Assert.Equal(-1, new Get_Interface_Setting().Execute(LoggedIn(), ref output));
            cInterfaceInf inf = output.GetInterfaceInf;
            // Parallel, USB and Ethernet each carry their own settings and timeout, and each is
            // checked here.
            Assert.True(inf.Parallel.Enable);
            Assert.Equal(eParallelMode.Ecp, inf.Parallel.Mode);
            Assert.Equal(30, inf.Parallel.TimeOut);
            Assert.Equal("2.0", inf.USB.Version);
            Assert.Equal(60, inf.USB.TimeOut);
            Assert.Equal(eEthernetType.Ethernet10_100_1000BaseT, inf.Ethernet.Type);
            Assert.Equal("00:11:22:AA:BB:CC", inf.Ethernet.MacAddress);
            Assert.Equal(eEthernetSpeedConfig.AutoConfig, inf.Ethernet.SpeedConfig);
            Assert.Equal(eEthernetCurrentSpeed.Full1GBPS, inf.Ethernet.CurrentSpeed);
            Assert.Equal(90, inf.Ethernet.TimeOut);
        }

        [Fact]
        public void NetworkSettingKeepsEveryAreasElements()
        {
            cGetNetworkSettingOPData output = new cGetNetworkSettingOPData();
            Assert.Equal(-1, new Get_Network_Setting().Execute(LoggedIn(), ref output));
            cNetworkInf net = output.GetNetworkInf;
            // Areas are raw XmlElement arrays. Named lookups use First on the element name, while
            // positional ones index the array and so depend on the order of the elements within
            // the area.
            Assert.Equal("dv-c4050", net.TcpipGeneral.Elements.First(e => e.Name == "HostName").InnerText);
            Assert.Equal(3, net.TcpipGeneral.Elements.Length);
            Assert.Equal("9100", net.RawPort.Elements[1].InnerText);
            Assert.Equal("50003", net.OpenApi.Elements.First(e => e.Name == "SslPortNo").InnerText);
            Assert.Equal("ldap.example.com", net.Ldap.Elements[0].InnerText);
            Assert.Equal("OFFICE", net.WindowsNetwork.Elements[0].InnerText);
            Assert.Equal("Print", net.NetworkFax.Elements[1].InnerText);
            // Reflection walks every public field of cNetworkInf and requires its Elements array
            // to be non-empty, so every area must be filled, including the ones not checked above.
            // A field type without an Elements member would make GetField return null and the test
            // throw.
            foreach (var area in typeof(cNetworkInf).GetFields())
            {
                object value = area.GetValue(net);
                Assert.NotEmpty((System.Xml.XmlElement[])value.GetType().GetField("Elements").GetValue(value));
            }
        }

        [Fact]
        public void FontsComeByPdlAndOffsetRangeUnderEitherSpelling()
        {
            SoapInnerBase inner = LoggedIn();
            cGetFileInfFontIPData input = new cGetFileInfFontIPData();
            // This call uses the eFileInfPdlType_Pcl member and the later one uses Pcl, and both
            // read the same Pcl fonts: Gothic shows in each.
            input.PdlType = eFileInfPdlType.eFileInfPdlType_Pcl;
            // The later read finds three Pcl fonts. Start 1 with Length 5 therefore yields only
            // two, Gothic and the one after it, because the range is cut to the fonts that exist.
            input.ObtainCondition.OffsetRange.Start = 1;
            input.ObtainCondition.OffsetRange.Length = 5;
            cGetFileInfFontOPData output = new cGetFileInfFontOPData();
            Assert.Equal(-1, new Get_FileInf_Font().Execute(inner, input, ref output));
            Assert.Equal(2, output.FileInf.ArraySize);
            cDownloadFont font = output.FileInf.FileInfo[0];
            Assert.Equal(102, font.DownloadFileID);
            Assert.Equal("Gothic", font.Name);
            Assert.Equal(eDownloadFontPdlType.eDownloadFontPdlType_Pcl, font.PdlType);
            Assert.Equal(eDownloadFontSource.eDownloadFontSource_Ram, font.Source);
            Assert.Equal(12, font.Number);
            Assert.Equal(22, font.Id);
            Assert.Equal(eDownloadFontSource.eDownloadFontSource_Internal, output.FileInf.FileInfo[1].Source);

            // Ps is read from offset 0 with the Length of 5 left over from above, and it gives one
            // font.
            input.PdlType = eFileInfPdlType.Ps;
            input.ObtainCondition.OffsetRange.Start = 0;
            output = new cGetFileInfFontOPData();
            Assert.Equal(-1, new Get_FileInf_Font().Execute(inner, input, ref output));
            Assert.Equal(1, output.FileInf.ArraySize);
            Assert.Equal("Helvetica", output.FileInf.FileInfo[0].Name);
            Assert.Equal(eDownloadFontPdlType.eDownloadFontPdlType_Ps, output.FileInf.FileInfo[0].PdlType);
            // A non-numeric DownloadFileID in that Ps font makes the same read return -7.
            SetState("FileInfo[@RequestItem='Font'][@PdlType='Ps']/DownloadFont/DownloadFileID", "x");
            Assert.Equal(-7, new Get_FileInf_Font().Execute(inner, input, ref output));

            // An empty name stays with its own font; a bad number is reported.
            SetState("FileInfo[@RequestItem='Font'][@PdlType='Pcl']/DownloadFont[1]/Name", "");
            input.PdlType = eFileInfPdlType.Pcl;
            // Length 3 from offset 0 covers all three Pcl fonts.
            input.ObtainCondition.OffsetRange.Length = 3;
            output = new cGetFileInfFontOPData();
            Assert.Equal(-1, new Get_FileInf_Font().Execute(inner, input, ref output));
            Assert.Equal(new[] { "", "Gothic", "Mincho" }, output.FileInf.FileInfo.Select(f => f.Name));
            Assert.Equal(23, output.FileInf.FileInfo[2].Id);
            // XPath positions start at 1, so DownloadFont[3] is the third font, at offset 2, which
            // the range still covers. Its non-numeric Number gives -7.
            SetState("FileInfo[@RequestItem='Font'][@PdlType='Pcl']/DownloadFont[3]/Number", "x");
            Assert.Equal(-7, new Get_FileInf_Font().Execute(inner, input, ref output));
        }

        [Fact]
        public void MacrosComeByPdlAndOffsetRangeUnderEitherSpelling()
        {
            SoapInnerBase inner = LoggedIn();
            cGetFileInfMacroIPData input = new cGetFileInfMacroIPData();
            // Length 1 from the default offset returns just the first Pcl macro, with its file ID,
            // source and id.
            input.PdlType = eFileInfPdlType.eFileInfPdlType_Pcl;
            input.ObtainCondition.OffsetRange.Length = 1;
            cGetFileInfMacroOPData output = new cGetFileInfMacroOPData();
            Assert.Equal(-1, new Get_FileInf_Macro().Execute(inner, input, ref output));
            Assert.Equal(1, output.FileInf.ArraySize);
            Assert.Equal(301, output.FileInf.FileInfo[0].DownloadFileID);
            Assert.Equal(eDownloadMacroSource.HDD, output.FileInf.FileInfo[0].Source);
            Assert.Equal(31, output.FileInf.FileInfo[0].Id);

            // The Ps macros are read under the other spelling. Length 2 returns two entries, and
            // their PDL type and source map to the macro enums.
            input.PdlType = eFileInfPdlType.Ps;
            input.ObtainCondition.OffsetRange.Length = 2;
            output = new cGetFileInfMacroOPData();
            Assert.Equal(-1, new Get_FileInf_Macro().Execute(inner, input, ref output));
            Assert.Equal(2, output.FileInf.ArraySize);
            Assert.Equal(eDownloadMacroPdlType.Ps, output.FileInf.FileInfo[1].PdlType);
            Assert.Equal(eDownloadMacroSource.RAM, output.FileInf.FileInfo[0].Source);
            Assert.Equal("stamp.ps", output.FileInf.FileInfo[1].Name);
            // DownloadMacro[2] is the second macro, inside the requested range, so its non-numeric
            // ID gives -7.
            SetState("FileInfo[@RequestItem='Macro'][@PdlType='Ps']/DownloadMacro[2]/DownloadFileID", "x");
            Assert.Equal(-7, new Get_FileInf_Macro().Execute(inner, input, ref output));
        }

        [Fact]
        public void MiddleServerSettingFillsEachControlAndTheScreen()
        {
            cGetMiddleServerSettingIPData input = new cGetMiddleServerSettingIPData();
            input.Language = eComPanelLanguage.Ja;
            cGetMiddleServerSettingOPData output = new cGetMiddleServerSettingOPData();
            Assert.Equal(-1, new Get_MiddleServer_Setting().Execute(Connect(), input, ref output));
            // The request sent to the device is checked to carry the chosen language, and the
            // reply echoes that language.
            Assert.Contains("<Language>Ja</Language>", Device.State.LastRequest);
            cMiddleServerInf inf = output.GetMiddleServerInf;
            Assert.Equal(eComPanelLanguage.Ja, inf.Language);
            Assert.Equal(4, inf.MiddleServerList.ArraySize);

            // The first control is a multiple-selection control with both its selected values and
            // its selection list filled. Its single-selection block keeps a null Selection array,
            // so control kinds the control does not use stay empty.
            cMiddleServerControl first = inf.MiddleServerList.MiddleServerControl[0];
            Assert.Equal("dept", first.Id);
            Assert.Equal(3, first.Icon.No);
            Assert.Equal(7, first.Type);
            Assert.Equal(new[] { "sales", "support" }, first.StaticMultipleSelectionControl.ValueList.Value);
            Assert.Equal(3, first.StaticMultipleSelectionControl.SelectionList.ArraySize);
            Assert.Equal("Development", first.StaticMultipleSelectionControl.SelectionList.Selection[2].Name);
            Assert.Null(first.StaticSelectionControl.SelectionList.Selection);

            cMiddleServerControl second = inf.MiddleServerList.MiddleServerControl[1];
            // ListType 2, with one selected id out of the two offered.
            Assert.Equal(2, second.StaticMultipleSelectionControl.ListType);
            Assert.Equal(new[] { "f2" }, second.StaticMultipleSelectionControl.ValueList.Value);
            Assert.Equal(new[] { "f1", "f2" }, second.StaticMultipleSelectionControl.SelectionList.Selection.Select(s => s.Id));

            // The third control is a string control and the fourth a single selection whose
            // entries carry their own icons.
            cMiddleServerControl third = inf.MiddleServerList.MiddleServerControl[2];
            Assert.Equal("0000", third.StringControl.Value);
            Assert.Equal(8, third.StringControl.Max);
            cMiddleServerControl fourth = inf.MiddleServerList.MiddleServerControl[3];
            Assert.Equal("Beta", fourth.StaticSelectionControl.SelectionList.Selection[1].Name);
            Assert.Equal(6, fourth.StaticSelectionControl.SelectionList.Selection[1].Icon.No);

            // The screen part adds link buttons and an authentication block with its extension
            // setting.
            Assert.Equal("screen-07", inf.ScreenInf.Id);
            Assert.Equal(2, inf.ScreenInf.Type);
            Assert.Equal("Help", inf.ScreenInf.LinkButtonList.LinkButton[0].Name);
            Assert.Equal(1, inf.ScreenInf.LinkButtonList.LinkButton[0].Entry);
            Assert.Equal("Card login", inf.ScreenInf.Authentication.Title);
            Assert.Equal(3, inf.ScreenInf.Authentication.ExtensionSetting.Type);
            Assert.Equal("Card reader", inf.ScreenInf.Authentication.ExtensionSetting.Name);

            // The reply lists four controls, so an ArraySize of 3 disagrees with them and the job
            // returns -7.
            SetState("Replies/AppReqGetMiddleServerSetting/ControlList/ArraySize", "3");
            Assert.Equal(-7, new Get_MiddleServer_Setting().Execute(Connect(), input, ref output));
        }

        [Fact]
        public void InformationJobsAfterLogoutGiveTheirFaultResult()
        {
            // The jobs differ in the code they return on this session, so each one is asserted
            // separately.
            SoapInnerBase inner = LoggedOut();
            cGetDeviceStatusOPData status = new cGetDeviceStatusOPData();
            Assert.Equal(-4, new Get_DeviceStatus().Execute(inner, ref status));
            cGetSupportFunctionOPData functions = new cGetSupportFunctionOPData();
            Assert.Equal(-4, new Get_SupportFunction().Execute(inner, ref functions));
            cGetInterfaceSettingOPData interfaces = new cGetInterfaceSettingOPData();
            // Get_Interface_Setting returns -8 here, unlike the -4 of the two jobs before it.
            Assert.Equal(-8, new Get_Interface_Setting().Execute(inner, ref interfaces));

            Get_Device_General general = new Get_Device_General();
            cGetDeviceGeneralOPData generalData = new cGetDeviceGeneralOPData();
            // Get_Device_General returns -7, yet its m_Fault still reports AuthKeyInvalid, and
            // Company stays null in the output.
            Assert.Equal(-7, general.Execute(inner, ref generalData));
            Assert.Equal("AuthKeyInvalid", general.m_Fault.detail.Result.ErrorDetails);
            Assert.Null(generalData.GetGeneralInf.Company);

            Get_ControllerInf controller = new Get_ControllerInf();
            cGetControllerInfOPData controllerData = new cGetControllerInfOPData();
            Assert.Equal(-4, controller.Execute(inner, ref controllerData));
            Assert.Equal("AuthKeyInvalid", controller.m_Fault.detail.Result.ErrorDetails);
            // Controller info is refused with -4, and the PDL list stays null.
            Assert.Null(controllerData.ControllerInfList.PdlInfoList.PdlInfo);

            Get_SystemConnection system = new Get_SystemConnection();
            cGetSystemConnection systemData = new cGetSystemConnection();
            Assert.Equal(-4, system.Execute(inner, ref systemData));
            Assert.Equal("AuthKeyInvalid", system.m_Fault.detail.Result.ErrorDetails);

            Get_Network_Setting network = new Get_Network_Setting();
            cGetNetworkSettingOPData networkData = new cGetNetworkSettingOPData();
            Assert.Equal(-7, network.Execute(inner, ref networkData));
            Assert.Equal("AuthKeyInvalid", network.m_Fault.detail.Result.ErrorDetails);
            // The network read also returns -7 with AuthKeyInvalid, and its Http area keeps a null
            // Elements array.
            Assert.Null(networkData.GetNetworkInf.Http.Elements);

            Get_FileInf_Font font = new Get_FileInf_Font();
            cGetFileInfFontIPData fontInput = new cGetFileInfFontIPData();
            fontInput.PdlType = eFileInfPdlType.Pcl;
            cGetFileInfFontOPData fonts = new cGetFileInfFontOPData();
            Assert.Equal(-4, font.Execute(inner, fontInput, ref fonts));
            Assert.Equal("AuthKeyInvalid", font.m_Fault.detail.Result.ErrorDetails);
            fontInput.PdlType = eFileInfPdlType.Ps;
            // Font reads return -4 for both Pcl and Ps, and the same job object is reused for the
            // second call.
            Assert.Equal(-4, font.Execute(inner, fontInput, ref fonts));

            Get_FileInf_Macro macro = new Get_FileInf_Macro();
            cGetFileInfMacroIPData macroInput = new cGetFileInfMacroIPData();
            macroInput.PdlType = eFileInfPdlType.eFileInfPdlType_Ps;
            cGetFileInfMacroOPData macros = new cGetFileInfMacroOPData();
            // The macro read uses the eFileInfPdlType_Ps member and is refused the same way.
            Assert.Equal(-4, macro.Execute(inner, macroInput, ref macros));
            Assert.Equal("AuthKeyInvalid", macro.m_Fault.detail.Result.ErrorDetails);
        }

        [Fact]
        public void InformationJobsWithoutTheDeviceGiveTheExceptionResult()
        {
            SoapInnerBase inner = LoggedIn();
            // The session is logged in before Device.Stop() is called, so a -7 below comes with a
            // session that worked.
            Device.Stop();
            cGetDeviceGeneralOPData general = new cGetDeviceGeneralOPData();
            Assert.Equal(-7, new Get_Device_General().Execute(inner, ref general));
            cGetControllerInfOPData controller = new cGetControllerInfOPData();
            Assert.Equal(-7, new Get_ControllerInf().Execute(inner, ref controller));
            cGetSystemConnection system = new cGetSystemConnection();
            Assert.Equal(-7, new Get_SystemConnection().Execute(inner, ref system));
            cGetNetworkSettingOPData network = new cGetNetworkSettingOPData();
            Assert.Equal(-7, new Get_Network_Setting().Execute(inner, ref network));

            // Both PDLs are tried for fonts and for macros, and every combination returns -7.
            foreach (eFileInfPdlType pdl in new[] { eFileInfPdlType.Pcl, eFileInfPdlType.Ps })
            {
                cGetFileInfFontIPData fontInput = new cGetFileInfFontIPData();
                fontInput.PdlType = pdl;
                cGetFileInfFontOPData fonts = new cGetFileInfFontOPData();
                Assert.Equal(-7, new Get_FileInf_Font().Execute(inner, fontInput, ref fonts));
                cGetFileInfMacroIPData macroInput = new cGetFileInfMacroIPData();
                macroInput.PdlType = pdl;
                cGetFileInfMacroOPData macros = new cGetFileInfMacroOPData();
                Assert.Equal(-7, new Get_FileInf_Macro().Execute(inner, macroInput, ref macros));
            }
        }
    }
}
