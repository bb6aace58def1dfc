/*
 * Sends a settings-screen application's extension-setting screen to the device.
 * MakeXml_ExtensionSettingInfo writes the application number, title and button count.
 * MakeXml_ExtensionSettingInfo_ButtonInfo adds one ButtonInfo per setup item, with a detail
 * element chosen by the item's UI type. Free text goes through EscapeXml, while numbers and enum
 * strings are inserted as they are. Execute wraps the result with the auth and lock keys, sends it
 * through objSoapIB.m_Req, and judges the reply, storing any fault in m_Fault.
 */
using System;
using System.Security;
using SDKBaseLibrary;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	/// <summary>
	/// 2.27	設定画面表示処理
	/// </summary>
	public class DevPanel_SetAppScreen_ExtensionSetting
	{
		private const string COMMAND = "AppReqSetApplicationExtensionSetting";
		private const string MESSAGE = "<AppReqSetApplicationExtensionSetting><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><LockKey>{1}</LockKey>{2}</AppReqSetApplicationExtensionSetting>";
		public string m_Response;
		public CFault m_Fault;
		/// <summary>
		/// Returns -1 on an acknowledgement, -4 with m_Fault set on a fault, and -7 when sending
		/// the request or checking the reply throws.
		/// </summary>
		public int Execute(SoapInnerBase objSoapIB, ref cDevPanelSetAppScreenIPData InputData, ref cDevPanelSetAppScreenOPData OutputData)
		{
			// The XML is built before the try block. If building throws, for example when
			// SetUpItem holds fewer than ItemNum entries, the exception reaches the caller instead
			// of becoming -7.
			string strInput = MakeXml_ExtensionSettingInfo(ref InputData);
			// bool values format as True and False, so these replacements lower them to the XML
			// boolean form. They apply to every element whose whole text is exactly True or False.
			// They run before the keys are inserted.
			strInput = strInput.Replace(">False<", ">false<");
			strInput = strInput.Replace(">True<", ">true<");
			string response;
			string strAuthKey = objSoapIB.m_AuthKey;
			string strLockKey = objSoapIB.m_LockKey;
			string msg = string.Format(MESSAGE, strAuthKey, strLockKey, strInput);
			int err = 0, mainErr = 0;

			SoapInnerBase.xmllog("AppReqSetApplicationExtensionSetting Request", msg);

			try
			{
				response = objSoapIB.m_Req.Request(COMMAND, err, mainErr, msg);
				this.m_Response = response;
				SoapInnerBase.xmllog("AppReqSetApplicationExtensionSetting Response", response);

				if (CMessageUtility.IsAck(response, objSoapIB.m_MessageNamespace))
				{
					SoapInnerBase.log("DevPanel_SetAppScreen_ExtensionSetting", true);
				}
				else
				{
					m_Fault = CMessageUtility.GetFault(response, objSoapIB.m_MessageNamespace);
					SoapInnerBase.log("DevPanel_SetAppScreen_ExtensionSetting", false);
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
		private string MakeXml_ExtensionSettingInfo(ref cDevPanelSetAppScreenIPData InputData)
		{
			string sOutputString = "<ApplicationNo>{0}</ApplicationNo><ExtensionSettingInfo><Title>{1}</Title><ButtonInfoList><ArraySize>{2}</ArraySize>{3}</ButtonInfoList></ExtensionSettingInfo>";
            return string.Format(sOutputString, 
                                    InputData.AppInfo.AppInfoMini.Index,
                                    EscapeXml(InputData.AppInfo.SetupScrn.Title),
                                    InputData.AppInfo.SetupScrn.ItemNum,
                                    MakeXml_ExtensionSettingInfo_ButtonInfo(ref InputData));
		}
		/// <summary>
		/// SecurityElement.Escape replaces &lt;, &gt;, &amp;, the double quote and the apostrophe
		/// with entities. A null value stays null, and string.Format writes it as empty text.
		/// </summary>
		private static string EscapeXml(object value)
		{
			return value == null ? null : SecurityElement.Escape(value.ToString());
		}
		private string MakeXml_ExtensionSettingInfo_ButtonInfo(ref cDevPanelSetAppScreenIPData InputData)
		{
			string sRet = "";
			// ItemNum drives this loop and is also the ArraySize written by the caller, so the
			// count sent matches the number of ButtonInfo elements emitted.
			for (int i = 0; i < InputData.AppInfo.SetupScrn.ItemNum; i++)
			{
				string work = "";

				switch (InputData.AppInfo.SetupScrn.SetUpItem[i].UI)
				{
					case eSetupItemUI.UI_DATETIME:
						work = string.Format("<DateTimeInfo><Default>{0}</Default><Type>{1}</Type><Message>{2}</Message></DateTimeInfo>",
												EscapeXml(CEnumConverter.EnumToStr(InputData.AppInfo.SetupScrn.SetUpItem[i].DateTimeInfo.Default)),
												CEnumConverter.EnumToStr(InputData.AppInfo.SetupScrn.SetUpItem[i].DateTimeInfo.Type),		
												EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].DateTimeInfo.Message));
						break;
					case eSetupItemUI.UI_NUMERIC:
						string NumeT = "<NumericInfo><Default>{0}</Default><Min>{1}</Min><Max>{2}</Max><Type>{3}</Type><Message>{4}</Message></NumericInfo>";
						work = string.Format(NumeT,
												InputData.AppInfo.SetupScrn.SetUpItem[i].NumericInfo.Default,
												InputData.AppInfo.SetupScrn.SetUpItem[i].NumericInfo.MinimumNum,
												InputData.AppInfo.SetupScrn.SetUpItem[i].NumericInfo.MaximumNum,
												CEnumConverter.EnumToStr(InputData.AppInfo.SetupScrn.SetUpItem[i].NumericInfo.ShowType),
												EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].NumericInfo.Message));
						break;
					case eSetupItemUI.UI_SELECTIONLIST:
						string work2 = "";
						// SelectionNum likewise sets both the number of SelectionInfo entries and
						// their ArraySize; a value of 2 gives two entries and ArraySize 2.
						for(int j=0; j<InputData.AppInfo.SetupScrn.SetUpItem[i].SelectInfo.SelectionNum; j++)
						{
							work2 += string.Format("<SelectionInfo><Index>{0}</Index><Name>{1}</Name><Schema>{2}</Schema></SelectionInfo>",
														InputData.AppInfo.SetupScrn.SetUpItem[i].SelectInfo.Selection[j].Index,
														EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].SelectInfo.Selection[j].Name),
														EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].SelectInfo.Selection[j].Schema));
						}

						string SelectT = "<EnumInfo><Message>{0}</Message><Default>{1}</Default><SelectionInfoList><ArraySize>{2}</ArraySize>{3}</SelectionInfoList></EnumInfo>";
						work = string.Format(SelectT,
												EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].SelectInfo.Message),
												EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].SelectInfo.Default),
												InputData.AppInfo.SetupScrn.SetUpItem[i].SelectInfo.SelectionNum,
												work2);
						break;
					case eSetupItemUI.UI_STRING:
						string StringT = "<StringInfo><Default>{0}</Default><KeyboardType>{1}</KeyboardType><Min>{2}</Min><Max>{3}</Max><Type>{4}</Type><Message>{5}</Message></StringInfo>";
						work = string.Format(StringT,
												EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].StringInfo.Default),
												CEnumConverter.EnumToStr(InputData.AppInfo.SetupScrn.SetUpItem[i].StringInfo.KeyboardType),
												InputData.AppInfo.SetupScrn.SetUpItem[i].StringInfo.MinimumLength,
												InputData.AppInfo.SetupScrn.SetUpItem[i].StringInfo.MaximumLength,
												CEnumConverter.EnumToStr(InputData.AppInfo.SetupScrn.SetUpItem[i].StringInfo.ShowType),
												EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].StringInfo.Message));
						break;
					// A UI value outside these four cases leaves work empty, so the button is sent
					// with no detail element.
					default:
						break;
				}

				// Each button repeats its UI type as InputType and puts the detail element last,
				// after Schema.
				string ButtonT = "<ButtonInfo><Index>{0}</Index><ButtonType>{1}</ButtonType><Name>{2}</Name><InputType>{3}</InputType><Schema>{4}</Schema>{5}</ButtonInfo>";
				sRet += string.Format(ButtonT, 
											InputData.AppInfo.SetupScrn.SetUpItem[i].Index,
											CEnumConverter.EnumToStr(InputData.AppInfo.SetupScrn.SetUpItem[i].Show),
											EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].Title),
											CEnumConverter.EnumToStr(InputData.AppInfo.SetupScrn.SetUpItem[i].UI),
											EscapeXml(InputData.AppInfo.SetupScrn.SetUpItem[i].ThisSchema),
											work);
			}

			return sRet;
		}
	}
}
