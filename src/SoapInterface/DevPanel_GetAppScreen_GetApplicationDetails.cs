/*
 * Fetches one settings-screen application's configuration and copies it into a proxy output
 * structure. Execute formats the auth key and InData.Index into an AppReqGetApplicationDetails
 * message, sends it through objSoapIB.m_Req and keeps the raw reply in m_Response. On an
 * acknowledgement it hands the reply to GetResponseToObject, and a fault reply fills m_Fault
 * instead. The parser loads the XML and reads five optional sections: basic, display,
 * communication, image transfer and address index. It writes each field it finds into OutData and
 * turns enumerated strings into enum values.
 */
using System;
using System.Xml;
using SDKBaseLibrary;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	/// <summary>
	/// 2.42  設定画面アプリ詳細情報取得処理
	/// </summary>
	public class DevPanel_GetAppScreen_GetApplicationDetails
	{
		private const string COMMAND = "AppReqGetApplicationDetails";
		private const string MESSAGE = "<AppReqGetApplicationDetails><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><ApplicationNo>{1}</ApplicationNo></AppReqGetApplicationDetails>";
		public string m_Response;
		public CFault m_Fault;
		/// <summary>
		/// Reads the app's details into OutData. Only the auth key is sent, so no lock is needed.
		/// Returns -1 on an acknowledgement, -4 on a fault, and -7 on an exception or a reply that
		/// cannot be parsed.
		/// </summary>
		public int Execute(SoapInnerBase objSoapIB, ref cDevPanelGetAppScreenIPData InData, ref cDevPanelGetAppScreenOPDataForProxy OutData)
		{
			string response;
			string strAuthKey = objSoapIB.m_AuthKey;
			string msg = string.Format(MESSAGE, strAuthKey, InData.Index);
			int err = 0, mainErr = 0;

			SoapInnerBase.xmllog("AppReqGetApplicationDetails Request", msg);

			try
			{
				response = objSoapIB.m_Req.Request(COMMAND, err, mainErr, msg);
				this.m_Response = response;
				SoapInnerBase.xmllog("AppReqGetApplicationDetails Response", response);

				if (CMessageUtility.IsAck(response, objSoapIB.m_MessageNamespace))
				{
					// OutData is written field by field as parsing goes on, so a false result here
					// can leave it partly filled with values from the sections read before the
					// failure.
					if (!GetResponseToObject(response, objSoapIB.m_MessageNamespace, ref OutData))
					{
						SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationDetails", false);
						return -7;
					}
					SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationDetails", true);
				}
				else
				{
					m_Fault = CMessageUtility.GetFault(response, objSoapIB.m_MessageNamespace);
					SoapInnerBase.log("DevPanel_GetAppScreen_GetApplicationDetails", false);
					return -4;
				}
				return -1;
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
				return -7;
			}
		}
		/// <summary>
		/// Returns true once every section present has been read, and false if loading or any read
		/// throws; the exception is only written to debug output. A section missing from the reply
		/// is skipped, and the matching OutData fields keep whatever they held before.
		/// </summary>
		private bool GetResponseToObject(string xmlMessage, string MessageNamespace, ref cDevPanelGetAppScreenOPDataForProxy OutData)
		{
			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				xmlDoc.LoadXml(xmlMessage);
				//名前空間の追加
				XmlNamespaceManager ns = new XmlNamespaceManager(xmlDoc.NameTable);
				// The manager binds prefix m to the message namespace and is passed, with the
				// section node, to every CMessageUtility read below.
				ns.AddNamespace("m", MessageNamespace);

				XmlNodeList xnodeList;

				//アプリケーション基本情報
				XmlNode xnode = xmlDoc.SelectSingleNode("//ApplicationInfo/BasicInfo", ns);
				// Each section is located anywhere in the document under an ApplicationInfo
				// parent. The helper paths that follow start from the section element's own name,
				// such as /BasicInfo/Name.
				if (xnode != null)
				{
					OutData.AppInnerInfo.AppInfo.AppInfoMini.Name = CMessageUtility.GetNodeStr(xnode, ns, "/BasicInfo/Name");
					OutData.AppInnerInfo.AppInfo.AppInfoMini.Entry = CMessageUtility.GetNodeBool(xnode, ns, "/BasicInfo/Entry");
					OutData.AppInnerInfo.AppInfo.AppInfoMini.Index = CMessageUtility.GetNodeInt(xnode, ns, "/BasicInfo/ApplicationNo");
					OutData.AppInnerInfo.AppInfo.AppInfoMini.AppType = CMessageUtility.GetNodeStr(xnode, ns, "/BasicInfo/AppType");
				}

				//アプリケーション表示情報
				xnode = xmlDoc.SelectSingleNode("//ApplicationInfo/DisplayInfo", ns);
				// strEnum is reused for every enumerated field. Each switch maps the exact text to
				// one enum member, and any text not listed falls to Invalid. For example,
				// SendGroup text FaxScan gives eAppInfoFuncGroup.FaxScan, but faxscan gives
				// Invalid because string cases are case-sensitive.
				string strEnum;
				if (xnode != null)
				{
					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/DisplayInfo/IndexGetType");
					switch (strEnum)
					{
						case "Static":
							OutData.AppInnerInfo.AppInfo.IndexGetType = eAppIndexGetType.Static;
							break;
						case "Dynamic":
							OutData.AppInnerInfo.AppInfo.IndexGetType = eAppIndexGetType.Dynamic;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.IndexGetType = eAppIndexGetType.Invalid;
							break;
					}

					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/DisplayInfo/SendGroup");
					switch (strEnum)
					{
						case "Fax":
							OutData.AppInnerInfo.AppInfo.FuncGroup = eAppInfoFuncGroup.Fax;
							break;
						case "FaxScan":
							OutData.AppInnerInfo.AppInfo.FuncGroup = eAppInfoFuncGroup.FaxScan;
							break;
						case "Scan":
							OutData.AppInnerInfo.AppInfo.FuncGroup = eAppInfoFuncGroup.Scan;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.FuncGroup = eAppInfoFuncGroup.Invalid;
							break;
					}

					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/DisplayInfo/AddressType");
					switch (strEnum)
					{
						case "ApplicationType1":
							OutData.AppInnerInfo.AppInfo.RootScrn = eAppInfoRootScrn.App_Type1;
							break;
						case "ApplicationType2":
							OutData.AppInnerInfo.AppInfo.RootScrn = eAppInfoRootScrn.App_Type2;
							break;
						case "Device":
							OutData.AppInnerInfo.AppInfo.RootScrn = eAppInfoRootScrn.Device;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.RootScrn = eAppInfoRootScrn.Invalid;
							break;
					}
					// InfoGetType and ButtonName go into AppInfo.SetupScrn. The extension screen's
					// Enable flag goes into AppInfoProxy.FirstScreenFlag instead, outside AppInfo.
					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/DisplayInfo/ExtensionSetting/InfoGetType");
					switch (strEnum)
					{
						case "Dynamic":
							OutData.AppInnerInfo.AppInfo.SetupScrn.InfoGetType = eAppInfoGetType.Dynamic;
							break;
						case "Static":
							OutData.AppInnerInfo.AppInfo.SetupScrn.InfoGetType = eAppInfoGetType.Static;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.SetupScrn.InfoGetType = eAppInfoGetType.Invalid;
							break;
					}

					OutData.AppInnerInfo.AppInfoProxy.FirstScreenFlag = CMessageUtility.GetNodeBool(xnode, ns, "/DisplayInfo/ExtensionSetting/Enable");
					OutData.AppInnerInfo.AppInfo.SetupScrn.ButtonName = CMessageUtility.GetNodeStr(xnode, ns, "/DisplayInfo/ExtensionSetting/ButtonName");
					// Enable is the only value read from DocumentSetting, and it becomes
					// AppInfo.ManuSetup.
					OutData.AppInnerInfo.AppInfo.ManuSetup = CMessageUtility.GetNodeBool(xnode, ns, "/DisplayInfo/DocumentSetting/Enable");
				}

				//アプリケーション通信情報
				xnode = xmlDoc.SelectSingleNode("//ApplicationInfo/CommunicationInfo", ns);
				if (xnode != null)
				{
					// The case labels follow the reply's spelling, not the enum names: OpenApi
					// maps to eAppInfoCommType.OpenAPI.
					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/CommunicationInfo/CommType");
					switch (strEnum)
					{
						case "None":
							OutData.AppInnerInfo.AppInfo.CommType = eAppInfoCommType.None;
							break;
						case "OpenApi":
							OutData.AppInnerInfo.AppInfo.CommType = eAppInfoCommType.OpenAPI;
							break;
						case "RightFax":
							OutData.AppInnerInfo.AppInfo.CommType = eAppInfoCommType.RightFax;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.CommType = eAppInfoCommType.Invalid;
							break;
					}

					// Input maps to a new ID and password and InputAgain to entering them again.
					// None, UseDefault and UseDeviceAuth map to their matching members.
					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/CommunicationInfo/AuthInfo/Choice");
					switch (strEnum)
					{
						case "Input":
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.eID_PassWord_New;
							break;
						case "InputAgain":
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.eID_PassWord_Again;
							break;
						case "None":
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.eNone;
							break;
						case "UseDefault":
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.eUseDefault;
							break;
						case "UseDeviceAuth":
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.eUseDeviceAuth;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Certification = eAppCommOpenAPICertification.Invalid;
							break;
					}

					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/CommunicationInfo/AuthInfo/Type");
					switch (strEnum)
					{
						case "IDAndPassword":
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.CertificationType = eAppCommOpenAPICertificationType.ID_PassWord;
							break;
						case "OnlyPassword":
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.CertificationType = eAppCommOpenAPICertificationType.OnlyPassword;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.CertificationType = eAppCommOpenAPICertificationType.Invalid;
							break;
					}

					OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.ID = CMessageUtility.GetNodeStr(xnode, ns, "/CommunicationInfo/AuthInfo/UserName");
					OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Password = CMessageUtility.GetNodeStr(xnode, ns, "/CommunicationInfo/AuthInfo/Password");
					OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.IP = CMessageUtility.GetNodeStr(xnode, ns, "/CommunicationInfo/Address");
					// The port is read with GetNodeLong, while the version major and minor numbers
					// just below use GetNodeShort.
					OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Port = CMessageUtility.GetNodeLong(xnode, ns, "/CommunicationInfo/PortNo");
					OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Version.Major = CMessageUtility.GetNodeShort(xnode, ns, "/CommunicationInfo/Version/Major");
					OutData.AppInnerInfo.AppInfo.AppCommOpenAPI.Version.Minor = CMessageUtility.GetNodeShort(xnode, ns, "/CommunicationInfo/Version/Minor");
				}

				//イメージ転送情報
				xnode = xmlDoc.SelectSingleNode("//ApplicationInfo/ImageTransferInfo", ns);
				if (xnode != null)
				{
					// The reply text Smb is stored as eAppInfoDataTransType.Samba, and any
					// unlisted text gives Invalid.
					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/ImageTransferInfo/Type");
					switch (strEnum)
					{
						case "Ftp":
							OutData.AppInnerInfo.AppInfo.DataTransType = eAppInfoDataTransType.Ftp;
							break;
						case "None":
							OutData.AppInnerInfo.AppInfo.DataTransType = eAppInfoDataTransType.None;
							break;
						case "OpenApi":
							OutData.AppInnerInfo.AppInfo.DataTransType = eAppInfoDataTransType.OpenApi;
							break;
						case "Smb":
							OutData.AppInnerInfo.AppInfo.DataTransType = eAppInfoDataTransType.Samba;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.DataTransType = eAppInfoDataTransType.Invalid;
							break;
					}

					// The FTP fields are read whatever Type says, so they are filled even when the
					// transfer type is None or OpenApi. The Folder text is stored in
					// DataTxAddress.
					OutData.AppInnerInfo.AppInfo.TransFTP.Proxy = CMessageUtility.GetNodeBool(xnode, ns, "/ImageTransferInfo/Ftp/Proxy");
					OutData.AppInnerInfo.AppInfo.TransFTP.Anonymous = CMessageUtility.GetNodeBool(xnode, ns, "/ImageTransferInfo/Ftp/Anonymous");
					OutData.AppInnerInfo.AppInfo.TransFTP.Passive = CMessageUtility.GetNodeBool(xnode, ns, "/ImageTransferInfo/Ftp/Passive");
					OutData.AppInnerInfo.AppInfo.TransFTP.ID = CMessageUtility.GetNodeStr(xnode, ns, "/ImageTransferInfo/Ftp/User");
					OutData.AppInnerInfo.AppInfo.TransFTP.Password = CMessageUtility.GetNodeStr(xnode, ns, "/ImageTransferInfo/Ftp/Password");
					OutData.AppInnerInfo.AppInfo.TransFTP.Port = CMessageUtility.GetNodeShort(xnode, ns, "/ImageTransferInfo/Ftp/PortNo");
					OutData.AppInnerInfo.AppInfo.TransFTP.DataTxAddress = CMessageUtility.GetNodeStr(xnode, ns, "/ImageTransferInfo/Ftp/Folder");

					// Xml maps to eAppInfoDataControlFile.XML and Xst to Xst.
					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/ImageTransferInfo/ControlFileInfo/FileFormat");
					switch (strEnum)
					{
						case "None":
							OutData.AppInnerInfo.AppInfo.DataControlFile = eAppInfoDataControlFile.None;
							break;
						case "Xml":
							OutData.AppInnerInfo.AppInfo.DataControlFile = eAppInfoDataControlFile.XML;
							break;
						case "Xst":
							OutData.AppInnerInfo.AppInfo.DataControlFile = eAppInfoDataControlFile.Xst;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.DataControlFile = eAppInfoDataControlFile.Invalid;
							break;
					}

					strEnum = CMessageUtility.GetNodeStr(xnode, ns, "/ImageTransferInfo/ControlFileInfo/TerminationFile");
					switch (strEnum)
					{
						case "EndVacant":
							OutData.AppInnerInfo.AppInfo.DataTerminal = eAppInfoDataTerminal.EndVacant;
							break;
						case "None":
							OutData.AppInnerInfo.AppInfo.DataTerminal = eAppInfoDataTerminal.None;
							break;
						case "On":
							OutData.AppInnerInfo.AppInfo.DataTerminal = eAppInfoDataTerminal.On;
							break;
						default:
							OutData.AppInnerInfo.AppInfo.DataTerminal = eAppInfoDataTerminal.Invalid;
							break;
					}
				}

				//アドレス帳索引情報
				xnode = xmlDoc.SelectSingleNode("//ApplicationInfo/AddressIndexInfo/IndexInfoList", ns);
				if (xnode != null)
				{
					// ArraySize from the reply fixes the array length. The IndexInfo nodes are
					// then collected separately and written into the array by position.
					OutData.AppInnerInfo.AppInfo.AppAddrRoot.CategoryNum = CMessageUtility.GetNodeShort(xnode, ns, "/IndexInfoList/ArraySize");
					// A new array replaces any earlier one, so entries from a previous call are
					// dropped. With ArraySize 3 and two IndexInfo nodes, slot 2 stays as the array
					// created it. With four nodes, writing slot 3 throws, and the catch turns that
					// into false.
					OutData.AppInnerInfo.AppInfo.AppAddrRoot.AppAddrScrn = new cAppAddrScrn[OutData.AppInnerInfo.AppInfo.AppAddrRoot.CategoryNum];

					xnodeList = xmlDoc.SelectNodes("//ApplicationInfo/AddressIndexInfo/IndexInfoList/IndexInfo", ns);
					int i = 0;
					foreach (XmlNode xnode2 in xnodeList)
					{
						// The running position i is passed to the helper along with the node, and
						// the same i selects the array slot. Document order therefore decides
						// which slot each category fills.
						OutData.AppInnerInfo.AppInfo.AppAddrRoot.AppAddrScrn[i].Index = CMessageUtility.GetNodesInt(xnode2, ns, "/IndexInfo/CategoryNo", i);
						OutData.AppInnerInfo.AppInfo.AppAddrRoot.AppAddrScrn[i].ButtonName = CMessageUtility.GetNodesStr(xnode2, ns, "/IndexInfo/Name", i);
						i++;
					}
				}
				// Reached even when none of the sections was found, so a reply with an empty
				// ApplicationInfo still counts as success.
				return true;
			}
			catch (System.Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
				return false;
			}
		}
	}
}
