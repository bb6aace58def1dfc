/*
 * Asks the device for its physical interface details over SOAP and copies the parallel, USB and
 * Ethernet settings into the caller's output data. Execute sends a request carrying the auth key
 * and keeps the raw reply in m_Response. On an acknowledged reply it hands the reply to
 * GetResponseNode; otherwise it stores a CFault in m_Fault and returns RES_ERROR. Each log entry
 * carries the class name joined to the masked request. GetResponseNode reads an interface only
 * when its Enable flag is present, and reads that interface's other fields only when the flag
 * parses as true.
 */
using System;
using System.Xml;
using System.Diagnostics;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class Get_Interface_Setting
	{
		#region member

		private   const string COMMAND = "AppReqGetDeviceInfoDetail";
		/// <summary>
		/// Request body: {0} takes the auth key, and RequestItem limits the request to the physical
		/// interface section.
		/// </summary>
		private   const string MESSAGE = "<AppReqGetDeviceInfoDetail>" +
                                      "<RequestItem>PhysicalInterface</RequestItem>" +
                                      "<OperatorInfo>" +
                                      "<AuthKey>{0}</AuthKey>" +
                                      "</OperatorInfo>" +
                                      "</AppReqGetDeviceInfoDetail>";
		/// <summary>
		/// Used to build the copy of the request that goes into each log entry, so the key is not
		/// logged.
		/// </summary>
		private   const string MASKED_AUTHKEY = "********";
		/// <summary>
		/// Raw reply of the last Request call, which is also the string GetResponseNode parses; an
		/// earlier reply survives if Request throws.
		/// </summary>
		public string m_Response = null;
		/// <summary>
		/// Assigned only for a reply that is not acknowledged and never cleared, so it can outlast
		/// a later success.
		/// </summary>
		public CFault m_Fault = null;

		#endregion

		#region GetInterfaceSetting

		/// <summary>
		/// AppReqGetDeviceInfoDetail (PhysicalInterface)
		/// </summary>	
		/// <param name="objInnerBase"    : SoapInnerBase></param>
		/// <param name="OutputData"     : cGetInterfaceSettingOPData></param>					
		/// <returns>int</returns>
		public int Execute(SoapInnerBase objInnerBase, ref cGetInterfaceSettingOPData OutputData)
		{
			string strRes = "";
			string strMessage = string.Format(MESSAGE, objInnerBase.m_AuthKey);
			string strLogMessage = string.Format(MESSAGE, MASKED_AUTHKEY);
			int cnctTimeOut = 0; // no use
			int rspnsTimeOut = 0; // no use

			// No xmllog call is made here; the only log entries are the SoapInnerBase.log calls
			// below.
			try
			{
				// SOAP
				strRes = objInnerBase.m_Req.Request(COMMAND, cnctTimeOut, rspnsTimeOut, strMessage);
				m_Response = strRes;

				if (CMessageUtility.IsAck(strRes, objInnerBase.m_MessageNamespace))
				{
					// A false result and unloadable XML both end in WEB_ERROR: GetResponseNode
					// returns false for bad values, while XML it cannot load throws to the catch
					// below.
					if (!this.GetResponseNode(m_Response, ref OutputData))
					{
						SoapInnerBase.log("Get_Interface_Setting" + strLogMessage, false);
						return (int)eSDKReturnNum.WEB_ERROR;
					}
					SoapInnerBase.log("Get_Interface_Setting" + strLogMessage, true);
				}
				else
				{
					this.m_Fault = CMessageUtility.GetFault(strRes, objInnerBase.m_MessageNamespace);
					SoapInnerBase.log("Get_Interface_Setting" + strLogMessage, false);
					// A reply that is not acknowledged maps to RES_ERROR, with the reason left in
					// m_Fault.
					return (int)eSDKReturnNum.RES_ERROR; // -8: Response error
				}

				return (int)eSDKReturnNum.NO_ERROR; // complete
			}
			catch (Exception ex)
			{
				// Log
				Debug.WriteLine(ex);
				// Reached when Request or the fault helpers throw, or when LoadXml in
				// GetResponseNode rejects the reply; no log entry is written on this path.
				return (int)eSDKReturnNum.WEB_ERROR; // -7: web service error
			}
		}

		/// <summary>
		/// Get Interface Setting 
		/// </summary>
		/// <param name="xmlMessage"        : xmlMessage></param>
		/// <param name="OutputData"        : cGetInterfaceSettingOPData></param>		
		/// <returns>false when the reply cannot be read</returns>
		protected bool GetResponseNode(string xmlMessage, ref cGetInterfaceSettingOPData OutputData)
		{
			XmlDocument doc = new XmlDocument();
			XmlNode node;
			// LoadXml sits outside the try, so malformed XML is not turned into false here but
			// throws to Execute, which returns WEB_ERROR.
			doc.LoadXml(xmlMessage);

			try
			{
				// If no Physical element exists, nothing in OutputData changes and the method
				// still returns true.
				node = doc.SelectSingleNode("//Physical");
				if (node != null)
				{
					
					// Parallel
					node = doc.SelectSingleNode("//Physical/Parallel/Enable/text()");
					// A missing Enable text is read as disabled, and the interface's other fields
					// are then left as they were.
					if (node == null)
					{
						OutputData.GetInterfaceInf.Parallel.Enable = false;
					}
					else
					{
						// bool.Parse accepts True or False in any case with surrounding spaces, so
						// "true" enables the interface; other text such as "1" throws
						// FormatException and the method returns false.
						OutputData.GetInterfaceInf.Parallel.Enable = 
                                    bool.Parse(doc.SelectSingleNode("//Physical/Parallel/Enable/text()").Value);

						if (OutputData.GetInterfaceInf.Parallel.Enable)
						{
							// mode
							string Mode = doc.SelectSingleNode("//Physical/Parallel/Mode/text()").Value;
							// Exact, case-sensitive match: "Ecp" gives Ecp, while "ECP" or an
							// unknown mode gives Failed rather than an exception.
							switch (Mode)
							{
								case "Nibble":
									OutputData.GetInterfaceInf.Parallel.Mode = eParallelMode.Nibble;
									break;
								case "Ecp":
									OutputData.GetInterfaceInf.Parallel.Mode = eParallelMode.Ecp;
									break;
								case "Compatible":
									OutputData.GetInterfaceInf.Parallel.Mode = eParallelMode.Compatible;
									break;
								default:
									OutputData.GetInterfaceInf.Parallel.Mode = eParallelMode.Failed;
									break;
							}

							// Time out
							OutputData.GetInterfaceInf.Parallel.TimeOut =
                                            short.Parse(doc.SelectSingleNode("//Physical/Parallel/TimeOut/text()").Value);
						}
					}

					// USB
					node = doc.SelectSingleNode("//Physical/Usb/Enable/text()");
					if (node == null)
					{
						OutputData.GetInterfaceInf.USB.Enable = false;
					}
					else
					{
						// Same rule as Parallel: an absent Enable means disabled, and unparsable
						// text fails the whole parse.
						OutputData.GetInterfaceInf.USB.Enable = bool.Parse(doc.SelectSingleNode("//Physical/Usb/Enable/text()").Value);

						if (OutputData.GetInterfaceInf.USB.Enable)
						{

							// Version
							OutputData.GetInterfaceInf.USB.Version = doc.SelectSingleNode("//Physical/Usb/Version/text()").Value;

							// Time out
							OutputData.GetInterfaceInf.USB.TimeOut =
                                        short.Parse(doc.SelectSingleNode("//Physical/Usb/TimeOut/text()").Value);
						}
					}

					// Ethernet
					node = doc.SelectSingleNode("//Physical/Ethernet/Enable/text()");
					if (node == null)
					{
						OutputData.GetInterfaceInf.Ethernet.Enable = false;
					}
					else
					{
						OutputData.GetInterfaceInf.Ethernet.Enable = 
                                    bool.Parse(doc.SelectSingleNode("//Physical/Ethernet/Enable/text()").Value);

						if (OutputData.GetInterfaceInf.Ethernet.Enable)
						{
							// Type
							string Type = doc.SelectSingleNode("//Physical/Ethernet/Type/text()").Value;
							switch (Type)
							{
								case "Ethernet10_100BaseT":
									OutputData.GetInterfaceInf.Ethernet.Type = eEthernetType.Ethernet10_100BaseT;
									break;
								case "Ethernet10_100_1000BaseT":
									OutputData.GetInterfaceInf.Ethernet.Type = eEthernetType.Ethernet10_100_1000BaseT;
									break;
								case "Ethernet100_1000BaseT":
									OutputData.GetInterfaceInf.Ethernet.Type = eEthernetType.Ethernet100_1000BaseT;
									break;
								default:
									OutputData.GetInterfaceInf.Ethernet.Type = eEthernetType.Failed;
									break;
							}
							
							// MacAddress
							OutputData.GetInterfaceInf.Ethernet.MacAddress = doc.SelectSingleNode("//Physical/Ethernet/MacAddress/text()").Value;

							// SpeedConfig
							string SpeedConfig = doc.SelectSingleNode("//Physical/Ethernet/SpeedConfig/text()").Value;
							// SpeedConfig and CurrentSpeed accept the same seven strings but fill
							// different enums; for example "Full_100Mbps" gives Full100MBPS in
							// each, and anything else gives Failed.
							switch (SpeedConfig)
							{
								case "AutoConfig":
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.AutoConfig;
									break;
								case "Half_10Mbps":
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.Half10MBPS;
									break;
								case "Full_10Mbps":
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.Full10MBPS;
									break;
								case "Half_100Mbps":
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.Half100MBPS;
									break;
								case "Full_100Mbps":
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.Full100MBPS;
									break;
								case "Half_1Gbps":
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.Half1GBPS;
									break;
								case "Full_1Gbps":
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.Full1GBPS;
									break;
								default:
									OutputData.GetInterfaceInf.Ethernet.SpeedConfig = eEthernetSpeedConfig.Failed;
									break;
							}

							// CurrentSpeed
							string CurrentSpeed = doc.SelectSingleNode("//Physical/Ethernet/CurrentSpeed/text()").Value;
							switch (CurrentSpeed)
							{
								case "AutoConfig":
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.AutoConfig;
									break;
								case "Half_10Mbps":
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.Half10MBPS;
									break;
								case "Full_10Mbps":
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.Full10MBPS;
									break;
								case "Half_100Mbps":
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.Half100MBPS;
									break;
								case "Full_100Mbps":
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.Full100MBPS;
									break;
								case "Half_1Gbps":
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.Half1GBPS;
									break;
								case "Full_1Gbps":
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.Full1GBPS;
									break;
								default:
									OutputData.GetInterfaceInf.Ethernet.CurrentSpeed = eEthernetCurrentSpeed.Failed;
									break;
							}

							// TimeOut
							OutputData.GetInterfaceInf.Ethernet.TimeOut = 
                                    short.Parse(doc.SelectSingleNode("//Physical/Ethernet/TimeOut/text()").Value);
						}
					}

				}

			}
			catch (Exception ex)
			{
				// Log
				Debug.WriteLine(ex);
				// Parse errors return false, and OutputData keeps whatever was assigned before
				// the failure.
				node = null;
				return false;
			}
			// Also true when sections or Enable flags were absent, since those cases set defaults
			// instead of failing.
			return true;
		}
		#endregion

	}
}
