using System;
using System.Security;
using DRADEVIO.OpenApiSDKv3.Inner.SDKBaseLibrary;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
#if DEBUG
    public class DevPanel_SetAppScreen
#else

    internal class DevPanel_SetAppScreen
#endif
    {
        private const string COMMAND = "AppReqSetApplication";
        private const string MESSAGE = "<AppReqSetApplication><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><LockKey>{1}</LockKey>{2}</AppReqSetApplication>";


        /// <summary>応答メッセージ</summary>
        public string m_Response;
        /// <summary>
        /// 障害発生時に取得されるメッセージ
        /// </summary>
        public CFault m_Fault;

        /// <summary>
        /// アプリケーション情報設定
        /// </summary>
        /// <param name="InputData">入力データ</param>
        /// <returns>成功(-1)：成功　エラー(-4 SOAP通信障害 -7 SDK内部障害)</returns>
        public int Execute(SoapInnerBase objSoapIB, ref cDevPanelSetAppScreenIPDataForProxy InputData, ref cDevPanelSetAppScreenOPData OutputData)
        {
            string message =
                MakeXml_CreateCondition(ref InputData) +
                MakeXml_ApplicationInfo(ref InputData);
            message = message.Replace(">False<", ">false<");
            message = message.Replace(">True<", ">true<");
            string response;

            string AuthKey = objSoapIB.m_AuthKey;
            string LockKey = objSoapIB.m_LockKey;
            string xmlMessage = String.Format(MESSAGE, AuthKey, LockKey, message);

            int moduleNoCapability = 0;
            int timeout = 0;

            SoapInnerBase.xmllog(COMMAND + " Request", xmlMessage);
            try
            {
                // 送信
                response = objSoapIB.m_Req.Request(COMMAND, moduleNoCapability, timeout, xmlMessage);
                m_Response = response;

                SoapInnerBase.xmllog(COMMAND + " Response", response);

                // ACKで発行されたか
                if (CMessageUtility.IsAck(response, objSoapIB.m_MessageNamespace))
                {
                    // システムログ
                    SoapInnerBase.log("DevPanel_SetAppScreen", true);

                    OutputData.Index = long.Parse(CMessageUtility.GetResponseNode(m_Response, objSoapIB.m_MessageNamespace, "/ApplicationNo"));

                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(response, objSoapIB.m_MessageNamespace);

                    // システムログ
                    SoapInnerBase.log("DevPanel_SetAppScreen", false);
                    return -4;
                }
                return -1;
            }
            catch (Exception excep)
            {
                //例外スタックトレース出力
                System.Diagnostics.Debug.WriteLine(excep);
                return -7;
            }

        }

        /// <summary>
        /// XML再作成用配列作成。
        /// 作成条件パラメータ作成
        /// </summary>
        private string MakeXml_CreateCondition(ref cDevPanelSetAppScreenIPDataForProxy InputData)
        {
            return
            string.Format(
 "<CreateCondition><Auto>{0}</Auto><OverWrite>{1}</OverWrite></CreateCondition>",
                InputData.CreateCondition.Auto,
                InputData.CreateCondition.OverWrite
            );
        }


        /// <summary>
        /// XML再作成用配列作成。
        /// アプリケーションネットワーク情報パラメータ作成
        /// </summary>
        private string MakeXml_ApplicationInfo(ref cDevPanelSetAppScreenIPDataForProxy InputData)
        {
            string ret = @"<ApplicationInfo>{0}{1}{2}{3}{4}</ApplicationInfo>";

            return String.Format(ret,
                MakeXml_ApplicationInfo_BasicInfo(ref InputData),
                MakeXml_ApplicationInfo_DisplayInfo(ref InputData),
                MakeXml_ApplicationInfo_CommunicationInfo(ref InputData),
                MakeXml_ApplicationInfo_ImageTransferInfo(ref InputData),
                MakeXml_ApplicationInfo_AddressIndexInfo(ref InputData)
                );

        }
        private string MakeXml_ApplicationInfo_BasicInfo(ref cDevPanelSetAppScreenIPDataForProxy InputData)
        {
            string ret = @"<BasicInfo><Name>{0}</Name><Entry>{1}</Entry><ApplicationNo>{2}</ApplicationNo><AppType>{3}</AppType></BasicInfo>";

            return String.Format(ret,
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.AppInfoMini.Name),
            InputData.AppInfoInner.AppInfo.AppInfoMini.Entry,
            InputData.AppInfoInner.AppInfo.AppInfoMini.Index,
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.AppInfoMini.AppType)
            );
        }
        private string MakeXml_ApplicationInfo_DisplayInfo(ref cDevPanelSetAppScreenIPDataForProxy InputData)
        {
            string ret = @"<DisplayInfo><IndexGetType>{0}</IndexGetType><SendGroup>{1}</SendGroup><AddressType>{2}</AddressType><DocumentSetting><Enable>{3}</Enable></DocumentSetting><ExtensionSetting><InfoGetType>{4}</InfoGetType><Enable>{5}</Enable><ButtonName>{6}</ButtonName></ExtensionSetting></DisplayInfo>";

            return string.Format(ret,
            InputData.AppInfoInner.AppInfo.IndexGetType,
            InputData.AppInfoInner.AppInfo.FuncGroup,
            CEnumConverter.EnumToStr(InputData.AppInfoInner.AppInfo.RootScrn),
            InputData.AppInfoInner.AppInfo.ManuSetup,
            InputData.AppInfoInner.AppInfo.SetupScrn.InfoGetType,
            InputData.AppInfoInner.AppInfoProxy.FirstScreenFlag,
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.SetupScrn.ButtonName)
            );
        }
        private string MakeXml_ApplicationInfo_CommunicationInfo(ref cDevPanelSetAppScreenIPDataForProxy InputData)
        {
            string ret = @"<CommunicationInfo><CommType>{0}</CommType><AuthInfo><Choice>{1}</Choice><Type>{2}</Type><UserName>{3}</UserName><Password>{4}</Password></AuthInfo><Address>{5}</Address><PortNo>{6}</PortNo><Version><Major>{7}</Major><Minor>{8}</Minor></Version></CommunicationInfo>";

            return string.Format(ret,
            CEnumConverter.EnumToStr(InputData.AppInfoInner.AppInfo.CommType),
            CEnumConverter.EnumToStr(InputData.AppInfoInner.AppInfo.AppCommOpenAPI.Certification),
            CEnumConverter.EnumToStr(InputData.AppInfoInner.AppInfo.AppCommOpenAPI.CertificationType),
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.AppCommOpenAPI.ID),
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.AppCommOpenAPI.Password),
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.AppCommOpenAPI.IP),
            InputData.AppInfoInner.AppInfo.AppCommOpenAPI.Port,
            InputData.AppInfoInner.AppInfo.AppCommOpenAPI.Version.Major,
            InputData.AppInfoInner.AppInfo.AppCommOpenAPI.Version.Minor        
            );
        }
        private string MakeXml_ApplicationInfo_ImageTransferInfo(ref cDevPanelSetAppScreenIPDataForProxy InputData)
        {
            string ret = @"<ImageTransferInfo><Type>{0}</Type><Ftp><Proxy>{1}</Proxy><Anonymous>{2}</Anonymous><Passive>{3}</Passive><User>{4}</User><Password>{5}</Password><PortNo>{6}</PortNo><Folder>{7}</Folder></Ftp><ControlFileInfo><FileFormat>{8}</FileFormat><TerminationFile>{9}</TerminationFile></ControlFileInfo></ImageTransferInfo>";

            return string.Format(ret,
            CEnumConverter.EnumToStr(InputData.AppInfoInner.AppInfo.DataTransType),
            InputData.AppInfoInner.AppInfo.TransFTP.Proxy,
            InputData.AppInfoInner.AppInfo.TransFTP.Anonymous,
            InputData.AppInfoInner.AppInfo.TransFTP.Passive,
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.TransFTP.ID),
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.TransFTP.Password),
            InputData.AppInfoInner.AppInfo.TransFTP.Port,
            SecurityElement.Escape(InputData.AppInfoInner.AppInfo.TransFTP.DataTxAddress),
            CEnumConverter.EnumToStr(InputData.AppInfoInner.AppInfo.DataControlFile),
            InputData.AppInfoInner.AppInfo.DataTerminal
            );
        }
        private string MakeXml_ApplicationInfo_AddressIndexInfo(ref cDevPanelSetAppScreenIPDataForProxy InputData)
        {
            string ret2 = @"";
            string ret = @"<AddressIndexInfo><IndexInfoList><ArraySize>{0}</ArraySize>{1}</IndexInfoList></AddressIndexInfo>";

            for (int i = 0; i < InputData.AppInfoInner.AppInfo.AppAddrRoot.CategoryNum; i++)
            {
                ret2 += string.Format(@"<IndexInfo><CategoryNo>{0}</CategoryNo><Name>{1}</Name></IndexInfo>",
                    InputData.AppInfoInner.AppInfo.AppAddrRoot.AppAddrScrn[i].Index,
                    SecurityElement.Escape(InputData.AppInfoInner.AppInfo.AppAddrRoot.AppAddrScrn[i].ButtonName)
                    );
            }

            return String.Format(ret,
                InputData.AppInfoInner.AppInfo.AppAddrRoot.CategoryNum,
                    ret2
                );
        }

    }
}
