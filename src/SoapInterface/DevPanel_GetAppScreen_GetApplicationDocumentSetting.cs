/*
 * Requests an application's document settings from the device over SOAP and copies the reply's fax
 * and scan defaults into the caller's output data. Execute formats the request twice: once with
 * the real auth key to send, and once with a mask for the log. It sends the request through the
 * base object's requester and keeps the raw reply in m_Response. An acknowledged reply is handed
 * to GetResponseToObject, and any other reply becomes a CFault in m_Fault. The int result is
 * NO_ERROR, REQUEST_ERROR or WEB_ERROR from eSDKReturnNum.
 */
using System;
using System.Xml;
using System.Diagnostics;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class DevPanel_GetAppScreen_GetApplicationDocumentSetting
	{
		#region member

		/// <summary>
		/// Command name passed to the requester with the message body; it is the same text as the
		/// body's root element.
		/// </summary>
		private   const string COMMAND = "AppReqGetApplicationDocumentSetting";
		/// <summary>
		/// Request body template: {0} takes the auth key and {1} takes the application number,
		/// which Execute fills from InData.Index.
		/// </summary>
		private   const string MESSAGE = "<AppReqGetApplicationDocumentSetting>" +
                                      "<OperatorInfo>" +
                                      "<AuthKey>{0}</AuthKey>" +
                                      "</OperatorInfo>" +
                                      "<ApplicationNo>{1}</ApplicationNo>" +
                                      "</AppReqGetApplicationDocumentSetting>";
		/// <summary>
		/// Put in place of the auth key in the logged copy of the request, so the logged text does
		/// not carry the key.
		/// </summary>
		private   const string MASKED_AUTHKEY = "********";
		/// <summary>
		/// Raw reply of the last Request call. It is set before the reply is checked, so it can be
		/// read after a fault too, but it keeps an earlier reply if Request throws.
		/// </summary>
		public string m_Response = null;
		/// <summary>
		/// Assigned only when a reply is not acknowledged and never cleared by Execute, so after a
		/// later success it still holds the older fault.
		/// </summary>
		public CFault m_Fault = null;

		#endregion

		#region GetDocumentSetting

		/// <summary>
		/// AppReqGetApplicationDocumentSetting 
		/// </summary>
		/// <param name="objSoapIB"		:  SoapInnerBase class>
		/// <param name="InData"        :  cDevPanelGetAppScreenIPData>				
		/// <param name="OutData"       :  cDevPanelGetAppScreenOPDataForProxy>
		/// <returns>int</returns>
		public int Execute(SoapInnerBase objSoapIB,
                        ref cDevPanelGetAppScreenIPData InData,
                        ref cDevPanelGetAppScreenOPDataForProxy OutData)
		{
			string result;
			string AuthKey = objSoapIB.m_AuthKey;
			string Message = string.Format(MESSAGE, AuthKey, InData.Index);
			// The same template is formatted again with the mask, so the sent and logged strings
			// differ only in the AuthKey element.
			string LogMessage = string.Format(MESSAGE, MASKED_AUTHKEY, InData.Index);
			int cnctTimeOut = 0; // no use
			int rspnsTimeOut = 0; // no use

			// Log
			SoapInnerBase.xmllog( "AppReqGetApplicationDocumentSetting Request", LogMessage);

			// Execute
			try
			{
				// SOAP
				result = objSoapIB.m_Req.Request(COMMAND, cnctTimeOut, rspnsTimeOut, Message);
				m_Response = result;

				// Log
				SoapInnerBase.xmllog( "AppReqGetApplicationDocumentSetting Response", result);

				// Checking the message from the system
				if (CMessageUtility.IsAck(result, objSoapIB.m_MessageNamespace))
				{
					// A reply that fails to parse returns WEB_ERROR, as an exception would.
					if (!this.GetResponseToObject(result, objSoapIB.m_MessageNamespace, ref OutData))
					{
						// The parser handles its own error, so this false log entry and the debug
						// output are the only trace of an acknowledged reply that could not be
						// read.
						SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationDocumentSetting", false);
						return (int)eSDKReturnNum.WEB_ERROR;
					}
					SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationDocumentSetting", true);
				}
				else
				{
					// The fault is parsed from the same reply string and kept for the caller,
					// because the return code alone does not say why the device refused.
					this.m_Fault = CMessageUtility.GetFault(result, objSoapIB.m_MessageNamespace);
					SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationDocumentSetting", false);
					return (int)eSDKReturnNum.REQUEST_ERROR; // -4: Operation failed
				}
				
				// Reached only when the reply was acknowledged and parsed into OutData.
				return (int)eSDKReturnNum.NO_ERROR; // complete
			}
			catch (Exception ex)
			{
				// Log
				Debug.WriteLine(ex);
				// Covers a throw from Request, IsAck or GetFault; unlike the parse-failure path,
				// no SoapInnerBase.log entry is written here.
				return (int)eSDKReturnNum.WEB_ERROR; // -7: web service error
			}
		}

		/// <summary>
		/// GetDocumentSetting
		/// </summary>
		/// <param name="xmlMessage"    :  xml message></param>
		/// <param name="MessageNamespace">message namespace</param>
		/// <param name="OutData"       : cDevPanelGetAppScreenOPDataForProxy></param>
		/// <returns></returns>
		private bool GetResponseToObject(string xmlMessage, string MessageNamespace,
                                      ref cDevPanelGetAppScreenOPDataForProxy OutData)
		{
			XmlDocument doc = new XmlDocument();
			XmlNode node = null;
			string strDefault = null;
			try
			{
				// Malformed XML throws here and is caught below as false, before anything in
				// OutData has been assigned.
				doc.LoadXml(xmlMessage);
				XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
				// The message namespace is bound to prefix m in this manager, which every
				// CMessageUtility call below receives along with a relative path.
				manager.AddNamespace("m", MessageNamespace);

				// A reply without a Fax section skips this block and leaves every fax field in
				// OutData as it was; the Scan block below works the same way.
				node = doc.SelectSingleNode("//DocumentSettingInfo/Fax", manager);
				if (node != null)
				{
					// Enable flags are written to AppInfo while the chosen defaults go to
					// AppInfoProxy, so one parse fills two objects.
					OutData.AppInnerInfo.AppInfo.FaxSetup.FileFormEnable =
						CMessageUtility.GetNodeBool(node, manager, "/Fax/FileFormat/Enable");
					strDefault = CMessageUtility.GetNodeStr(node, manager, "/Fax/FileFormat/Default");
					// Matching is exact and case-sensitive: "Pdf" gives Pdf, but "PDF", an empty
					// string or a null falls to Default.
					switch (strDefault)
					{
						case "Pdf":
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.FileFormEnum 
								= eEnumFaxFileFormatDefault.Pdf;
							break;
						case "Tiff":
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.FileFormEnum
								= eEnumFaxFileFormatDefault.Tiff;
							break;
						default:
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.FileFormEnum
								= eEnumFaxFileFormatDefault.Default;
							break;
					}

					OutData.AppInnerInfo.AppInfo.FaxSetup.ResolutionFaxEnable =
						CMessageUtility.GetNodeBool(node, manager, "/Fax/FaxResolution/Enable");
					strDefault = CMessageUtility.GetNodeStr(node, manager, "/Fax/FaxResolution/Default");
					// strDefault is reassigned just before each switch, so no value carries over
					// from one setting to the next.
					switch (strDefault)
					{
						case "Normal":
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.ResolutionFaxEnum
								= eEnumFaxDefault.ResolutionFaxNormal;
							break;
						case "Fine":
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.ResolutionFaxEnum
								= eEnumFaxDefault.ResolutionFaxFine;
							break;
						case "SuperFine":
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.ResolutionFaxEnum
								= eEnumFaxDefault.ResolutionFaxSuperFine;
							break;
						case "UltraSuperFine":
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.ResolutionFaxEnum
								= eEnumFaxDefault.ResolutionFaxUltraSuperFine;
							break;
						default:
							OutData.AppInnerInfo.AppInfoProxy.FaxSetup.ResolutionFaxEnum
								= eEnumFaxDefault.ResolutionFaxDefault;
							break;
					}
				}

				node = doc.SelectSingleNode("//DocumentSettingInfo/Scan", manager);
				if (node != null)
				{
					OutData.AppInnerInfo.AppInfo.ScanSetup.FileFormEnable =
						CMessageUtility.GetNodeBool(node, manager, "/Scan/FileFormat/Enable");
					strDefault = CMessageUtility.GetNodeStr(node, manager, "/Scan/FileFormat/Default");
					// Scan formats add Jpeg and CompactPdf to the fax set, and they map into
					// eEnumFileFormatDefault rather than the fax enum.
					switch (strDefault)
					{
						case "Pdf":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.FileFormEnum
								= eEnumFileFormatDefault.Pdf;
							break;
						case "Jpeg":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.FileFormEnum
								= eEnumFileFormatDefault.Jpeg;
							break;
						case "Tiff":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.FileFormEnum
								= eEnumFileFormatDefault.Tiff;
							break;
						case "CompactPdf":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.FileFormEnum
								= eEnumFileFormatDefault.CompactPdf;
							break;
						default:
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.FileFormEnum
								= eEnumFileFormatDefault.Default;
							break;
					}


					OutData.AppInnerInfo.AppInfo.ScanSetup.ResolutionScanEnable =
						CMessageUtility.GetNodeBool(node, manager, "/Scan/ScanResolution/Enable");
					strDefault = CMessageUtility.GetNodeStr(node, manager, "/Scan/ScanResolution/Default");
					// Only the four listed dpi strings are recognised; for example "Dpi300x300"
					// becomes eEnumDefault.Dpi300x300, and "Dpi1200x1200" becomes
					// ResolutionScanDefault.
					switch (strDefault)
					{
						case "Dpi200x200":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ResolutionScanEnum
								= eEnumDefault.Dpi200x200;
							break;
						case "Dpi300x300":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ResolutionScanEnum
								= eEnumDefault.Dpi300x300;
							break;
						case "Dpi400x400":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ResolutionScanEnum
								= eEnumDefault.Dpi400x400;
							break;
						case "Dpi600x600":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ResolutionScanEnum
								= eEnumDefault.Dpi600x600;
							break;
						default:
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ResolutionScanEnum
								= eEnumDefault.ResolutionScanDefault;
							break;
					}

					OutData.AppInnerInfo.AppInfo.ScanSetup.ColorEnable =
						CMessageUtility.GetNodeBool(node, manager, "/Scan/ColorMode/Enable");
					strDefault = CMessageUtility.GetNodeStr(node, manager, "/Scan/ColorMode/Default");
					switch (strDefault)
					{
						case "Auto":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ColorEnum
								= eEnumColorModeDefault.ScanColorAuto;
							break;
						case "FullColor":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ColorEnum
								= eEnumColorModeDefault.ScanColorFullColor;
							break;
						case "Black":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ColorEnum
								= eEnumColorModeDefault.ScanColorBlack;
							break;
						case "Grayscale":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ColorEnum
								= eEnumColorModeDefault.ScanColorGrayscale;
							break;
						// A reply may name ColorModeDefault_Def directly, which is kept apart from
						// the ScanColorDefault used for unknown strings.
						case "ColorModeDefault_Def":
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ColorEnum
								= eEnumColorModeDefault.ColorModeDefault_Def;
							break;
						default:
							OutData.AppInnerInfo.AppInfoProxy.ScanSetup.ColorEnum
								= eEnumColorModeDefault.ScanColorDefault;
							break;
					}
				}

				// True even when both sections were missing, in which case OutData is unchanged.
				return true;
			}
			catch (Exception ex)
			{
				// Log
				Debug.WriteLine(ex);
				// A throw part way leaves earlier assignments in OutData, so the caller receives
				// WEB_ERROR along with a mix of new and old values.
				return false;
			}
		}

		#endregion

	}
}
