/*
 * Asks the device which functions it supports over SOAP and copies the answers into the caller's
 * output data. Execute logs the masked request and the raw reply, sends the request through the
 * base object's requester and keeps the reply in m_Response. An acknowledged reply is parsed by
 * GetResponseToObject into seven support flags and an IP address fax setting. Any other reply
 * becomes a CFault in m_Fault and gives REQUEST_ERROR.
 */
using System;
using System.Xml;
using System.Diagnostics;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class Get_SupportFunction
	{
		#region member

		private   const string COMMAND = "AppReqGetDeviceInfo";
		/// <summary>
		/// Request body: {0} takes the auth key, and RequestItem asks for the support function
		/// list.
		/// </summary>
		private   const string MESSAGE = "<AppReqGetDeviceInfo>" +
                                      "<OperatorInfo>" +
                                      "<AuthKey>{0}</AuthKey>" +
                                      "</OperatorInfo>" +
                                      "<RequestItem>SupportFunction</RequestItem>" +
                                      "</AppReqGetDeviceInfo>";
		private   const string MASKED_AUTHKEY = "********";
		public string m_Response = null;
		/// <summary>
		/// Assigned only when a reply is not acknowledged, and never cleared between calls.
		/// </summary>
		public CFault m_Fault = null;

		#endregion

		#region GetSupportFunction

		/// <summary>
		/// AppReqGetDeviceInfo SupportFunction
		/// </summary>
		/// <param name="objInnerBase"> : SoapInnerBase</param>
		/// <param name="OutData"> : cGetSupportFunctionOPData</param>
		/// <returns>int</returns>
		public int Execute(SoapInnerBase objInnerBase, ref cGetSupportFunctionOPData OutData)
		{
			string result;
			string Message = string.Format(MESSAGE, objInnerBase.m_AuthKey);
			string LogMessage = string.Format(MESSAGE, MASKED_AUTHKEY);
			int cnctTimeOut = 0; // no use
			int rspnsTimeOut = 0; // no use

			// Log
			SoapInnerBase.xmllog("AppReqGetDeviceInfo Request", LogMessage);

			try
			{
				// SOAP
				result = objInnerBase.m_Req.Request(COMMAND, cnctTimeOut, rspnsTimeOut, Message);
				// Kept before the acknowledgement check, so callers can inspect the raw reply
				// after a fault; a throwing Request leaves the earlier value.
				m_Response = result;

				// Log
				SoapInnerBase.xmllog("AppReqGetDeviceInfo Response", result);

				// Checking the message from the system
				if (CMessageUtility.IsAck(result, objInnerBase.m_MessageNamespace))
				{
					// A failed parse returns WEB_ERROR, as an exception would.
					if (!this.GetResponseToObject(result, objInnerBase.m_MessageNamespace, ref OutData))
					{
						SoapInnerBase.log("Get_SupportFunction", false);
						return (int)eSDKReturnNum.WEB_ERROR;
					}
					SoapInnerBase.log("Get_SupportFunction", true);
				}
				else
				{
					this.m_Fault = CMessageUtility.GetFault(result, objInnerBase.m_MessageNamespace);
					SoapInnerBase.log("Get_SupportFunction", false);
					return (int)eSDKReturnNum.REQUEST_ERROR; // -4: Operation failed
				}

				return (int)eSDKReturnNum.NO_ERROR; // complete
			}
			catch (Exception ex)
			{
				// Log
				Debug.WriteLine(ex);
				// Any throw from Request or the reply helpers ends here without a
				// SoapInnerBase.log entry.
				return (int)eSDKReturnNum.WEB_ERROR; // -7: web service error
			}
		}

		/// <summary>
		/// GetSupportFunction
		/// </summary>
		/// <param name="xmlMessage">    : xml message></param>
		/// <param name="MessageNamespace">message namespace</param>
		/// <param name="OutData"> : cGetSupportFunctionOPData ></param>
		/// <returns></returns>
		private bool GetResponseToObject(string xmlMessage, string MessageNamespace,
                                      ref cGetSupportFunctionOPData OutData)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				// Malformed XML throws here and is caught below as false, before any field is
				// written.
				doc.LoadXml(xmlMessage);
				XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
				manager.AddNamespace("m", MessageNamespace);
				// The flags are read from the document root in this order; if a helper throws part
				// way, flags already set keep their new values while the rest stay old.
				OutData.SupportFunction.Copy =
					CMessageUtility.GetNodeBool(doc, manager, "/SupportFunction/Copy");
				OutData.SupportFunction.Print =
					CMessageUtility.GetNodeBool(doc, manager, "/SupportFunction/Print");
				OutData.SupportFunction.Scan =
					CMessageUtility.GetNodeBool(doc, manager, "/SupportFunction/Scan");
				OutData.SupportFunction.Fax =
					CMessageUtility.GetNodeBool(doc, manager, "/SupportFunction/Fax");
				OutData.SupportFunction.Fax2 =
					CMessageUtility.GetNodeBool(doc, manager, "/SupportFunction/Fax2");
				OutData.SupportFunction.SipAdapter =
					CMessageUtility.GetNodeBool(doc, manager, "/SupportFunction/SipAdapter");
				OutData.SupportFunction.Ifax =
					CMessageUtility.GetNodeBool(doc, manager, "/SupportFunction/Ifax");

				string strIpAddressFax = CMessageUtility.GetNodeStr(doc, manager, "/SupportFunction/IpAddressFax");
				// Exact, case-sensitive match: "On" and "Off" map directly, while "on", an empty
				// string or a null gives Failed.
				switch (strIpAddressFax)
				{
					case "Off":
						OutData.SupportFunction.IpAddressFax = eComOnOffEnabled.Off;
						break;
					case "On":
						OutData.SupportFunction.IpAddressFax = eComOnOffEnabled.On;
						break;
					default:
						OutData.SupportFunction.IpAddressFax = eComOnOffEnabled.Failed;
						break;
				}
				return true;
			}
			catch (Exception ex)
			{
				// Log
				Debug.WriteLine(ex);
				return false;
			}
		}

		#endregion
	}
}
