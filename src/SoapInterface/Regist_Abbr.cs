/*
 * Builds an AppReqSetAbbr request that registers or updates one address entry (name, search key,
 * and a fax number or email address), sends it, and reports the result as an eRetCode value.
 * Execute joins a CreateCondition element with an Abbr element chosen by send mode, lowercases
 * bool text, and wraps the body with the auth key and lock key. It also logs the request and the
 * reply. The Abbr builders differ by Fax or Email addressing and by whether ReferGroupNo is
 * written. OutputData is never written, so the outcome is the return code, m_Response and, on a
 * rejected reply, m_Fault.
 */
using System;
using System.Diagnostics;
using System.Security;
using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    /// <summary>
    /// AppReqSetAbbr通信I/F処理
    /// </summary>
    public class Regist_Abbr
    {
        private const string COMMAND = "AppReqSetAbbr";
        /// <summary>
        /// {0} is the auth key, {1} the lock key from objInnerBase, and {2} the finished body,
        /// which is inserted as is.
        /// </summary>
        private const string MESSAGE = "<AppReqSetAbbr><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><LockKey>{1}</LockKey>{2}</AppReqSetAbbr>";
        public string m_Response;
        /// <summary>
        /// Assigned only for a rejected reply and never cleared on success.
        /// </summary>
        public CFault m_Fault;

        public int Execute(SoapInnerBase objInnerBase, cRegistAbbrIPData InputData, ref cRegistAbbrOPData OutputData)
        {
            // CreateCondition must come before Abbr in the body. This runs outside the try, so an
            // exception while reading the input goes to the caller instead of becoming
            // SDK_ERR_COMMUNICATION.
            string strBody = MakeXml_CreateCondition(ref InputData) + MakeXml_Abbr(ref InputData);
            // .NET formats bool values as True or False. These two Replace calls lowercase any
            // element whose whole text is exactly one of those words, so <Auto>True</Auto> becomes
            // <Auto>true</Auto>.
            strBody = strBody.Replace(">False<", ">false<");
            strBody = strBody.Replace(">True<", ">true<");
            string strRequest = string.Format(MESSAGE, objInnerBase.m_AuthKey, objInnerBase.m_LockKey, strBody);

            string strResponse = "";
            int iCommKey = 0;
            int iTimeout = 0;
            SoapInnerBase.xmllog("AppReqSetCustomApplicationSetting Request", strRequest);
            try
            {
                //SDKアドレス帳（簡易連絡先）登録/更新
                strResponse = objInnerBase.m_Req.Request(COMMAND, iCommKey, iTimeout, strRequest);
                m_Response = strResponse;

                SoapInnerBase.xmllog("AppReqSetCustomApplicationSetting Response", strResponse);

                // Only the acknowledgment check decides success. Nothing is read from an
                // acknowledged reply.
                if (CMessageUtility.IsAck(strResponse, objInnerBase.m_MessageNamespace))//SDKアドレス帳（簡易連絡先）登録/更新
                {
                    SoapInnerBase.log("Regist_Abbr", true);
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(strResponse, objInnerBase.m_MessageNamespace);  // エラーを取得
                    SoapInnerBase.log("Regist_Abbr", false);
                    return (int)eRetCode.SDK_ERR_FAIL;
                }
                return (int)eRetCode.SDK_OK;
            }
            catch (Exception e)
            {
                // A failure in Request, IsAck, GetFault or the logging calls inside the try ends
                // as SDK_ERR_COMMUNICATION.
                Debug.WriteLine(e);
                return (int)eRetCode.SDK_ERR_COMMUNICATION;
            }
        }

        /// <summary>
        /// Null becomes empty element text. Otherwise ToString() is passed through
        /// SecurityElement.Escape, which turns &lt;, &gt;, &amp;, quote and apostrophe into
        /// entities, so a Name of "A&amp;B" is written as A&amp;amp;B.
        /// </summary>
        private static string EscapeXmlText(object value)
        {
            if (value == null)
            {
                return "";
            }
            return SecurityElement.Escape(value.ToString());
        }

        private string MakeXml_CreateCondition(ref cRegistAbbrIPData InputData)
        {
            // Auto and OverWrite go in through ToString() without escaping. If they are bool,
            // their True/False text is lowercased later in Execute.
            return string.Format("<CreateCondition><Auto>{0}</Auto><OverWrite>{1}</OverWrite></CreateCondition>", InputData.CreateCondition.Auto, InputData.CreateCondition.OverWrite);
        }

        private string MakeXml_Abbr(ref cRegistAbbrIPData InputData)
        {
            // Only Fax and Email produce an Abbr element. Any other send mode returns an empty
            // string, so the request carries just the CreateCondition.
            switch (InputData.Abbr.SendConfiguration.AddressInfo.SendMode)
            {
                case eComSendMode.Fax:
                    // A ReferGroupNo of 0 selects the variant that leaves the ReferGroupNo element
                    // out, so 0 is never sent as a group number. Any other value, including a
                    // negative one, is written.
                    if (InputData.Abbr.ReferLicence.ReferGroupNo == 0)
                    {
                        return MakeXml_Abbr_Fax_WO_ReferGroupNo(ref InputData);
                    }
                    else
                    {
                        return MakeXml_Abbr_Fax(ref InputData);
                    }

                case eComSendMode.Email:
                    if (InputData.Abbr.ReferLicence.ReferGroupNo == 0)
                    {
                        return MakeXml_Abbr_Email_WO_ReferGroupNo(ref InputData);
                    }
                    else
                    {
                        return MakeXml_Abbr_Email(ref InputData);
                    }

                default:
                    return "";
            }
        }

        private string MakeXml_Abbr_Email(ref cRegistAbbrIPData InputData)
        {
            // Only Name, SearchKey and To go through EscapeXmlText. AbbrNo, WellUse, SendMode and
            // the ReferLicence values go in through ToString() without escaping, and an enum value
            // appears as its member name when it has one. The argument order below must match the
            // placeholder numbers {0} to {8}.
            string strtmp = "<Abbr><AbbrNo>{0}</AbbrNo><Name>{1}</Name><SearchKey>{2}</SearchKey><WellUse>{3}</WellUse><SendConfiguration><AddressInfo><SendMode>{4}</SendMode><EmailMode><To>{5}</To></EmailMode></AddressInfo></SendConfiguration><ReferLicence><UseReferLicence>{6}</UseReferLicence><ReferGroupNo>{7}</ReferGroupNo><ReferPossibleLevel>{8}</ReferPossibleLevel></ReferLicence></Abbr>";
            return string.Format(strtmp
                            , InputData.Abbr.AbbrNo
                            , EscapeXmlText(InputData.Abbr.Name)
                            , EscapeXmlText(InputData.Abbr.SearchKey)
                            , InputData.Abbr.WellUse
                            , InputData.Abbr.SendConfiguration.AddressInfo.SendMode
                            , EscapeXmlText(InputData.Abbr.SendConfiguration.AddressInfo.EmailMode.To)
                            , InputData.Abbr.ReferLicence.UseReferLicence
                            , InputData.Abbr.ReferLicence.ReferGroupNo
                            , InputData.Abbr.ReferLicence.ReferPossibleLevel);
        }

        private string MakeXml_Abbr_Fax(ref cRegistAbbrIPData InputData)
        {
            // There are sixteen placeholders, {0} to {15}. FaxConfiguration takes {6} to {12} in
            // the order FaxCapability, CommLine Auto, CommLine Line, Overseas, Ecm, V34Modem and
            // Check. ReferLicence takes {13} to {15}.
            string strtmp = "<Abbr><AbbrNo>{0}</AbbrNo><Name>{1}</Name><SearchKey>{2}</SearchKey><WellUse>{3}</WellUse><SendConfiguration><AddressInfo><SendMode>{4}</SendMode><FaxMode><PhoneNumber>{5}</PhoneNumber></FaxMode></AddressInfo></SendConfiguration><FaxConfiguration><FaxCommonMode><FaxCapability>{6}</FaxCapability><CommLine><Auto>{7}</Auto><Line>{8}</Line></CommLine><Overseas>{9}</Overseas><Ecm>{10}</Ecm><V34Modem>{11}</V34Modem><Check>{12}</Check></FaxCommonMode></FaxConfiguration><ReferLicence><UseReferLicence>{13}</UseReferLicence><ReferGroupNo>{14}</ReferGroupNo><ReferPossibleLevel>{15}</ReferPossibleLevel></ReferLicence></Abbr>";
            return string.Format(strtmp
                            , InputData.Abbr.AbbrNo
                            , EscapeXmlText(InputData.Abbr.Name)
                            , EscapeXmlText(InputData.Abbr.SearchKey)
                            , InputData.Abbr.WellUse
                            , InputData.Abbr.SendConfiguration.AddressInfo.SendMode
                            , EscapeXmlText(InputData.Abbr.SendConfiguration.AddressInfo.FaxMode.PhoneNumber)
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.FaxCapability
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.CommLine.Auto
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.CommLine.Line
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.Overseas
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.Ecm
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.V34Modem
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.Check
                            , InputData.Abbr.ReferLicence.UseReferLicence
                            , InputData.Abbr.ReferLicence.ReferGroupNo
                            , InputData.Abbr.ReferLicence.ReferPossibleLevel);
        }

        private string MakeXml_Abbr_Email_WO_ReferGroupNo(ref cRegistAbbrIPData InputData)
        {
            // Same as MakeXml_Abbr_Email without ReferGroupNo, so ReferPossibleLevel moves from
            // {8} to {7}. Adding a field here means renumbering every later placeholder and
            // argument.
            string strtmp = "<Abbr><AbbrNo>{0}</AbbrNo><Name>{1}</Name><SearchKey>{2}</SearchKey><WellUse>{3}</WellUse><SendConfiguration><AddressInfo><SendMode>{4}</SendMode><EmailMode><To>{5}</To></EmailMode></AddressInfo></SendConfiguration><ReferLicence><UseReferLicence>{6}</UseReferLicence><ReferPossibleLevel>{7}</ReferPossibleLevel></ReferLicence></Abbr>";
            return string.Format(strtmp
                            , InputData.Abbr.AbbrNo
                            , EscapeXmlText(InputData.Abbr.Name)
                            , EscapeXmlText(InputData.Abbr.SearchKey)
                            , InputData.Abbr.WellUse
                            , InputData.Abbr.SendConfiguration.AddressInfo.SendMode
                            , EscapeXmlText(InputData.Abbr.SendConfiguration.AddressInfo.EmailMode.To)
                            , InputData.Abbr.ReferLicence.UseReferLicence
                            , InputData.Abbr.ReferLicence.ReferPossibleLevel);
        }

        private string MakeXml_Abbr_Fax_WO_ReferGroupNo(ref cRegistAbbrIPData InputData)
        {
            // Same as MakeXml_Abbr_Fax without ReferGroupNo: fifteen placeholders, with
            // ReferPossibleLevel at {14} instead of {15}.
            string strtmp = "<Abbr><AbbrNo>{0}</AbbrNo><Name>{1}</Name><SearchKey>{2}</SearchKey><WellUse>{3}</WellUse><SendConfiguration><AddressInfo><SendMode>{4}</SendMode><FaxMode><PhoneNumber>{5}</PhoneNumber></FaxMode></AddressInfo></SendConfiguration><FaxConfiguration><FaxCommonMode><FaxCapability>{6}</FaxCapability><CommLine><Auto>{7}</Auto><Line>{8}</Line></CommLine><Overseas>{9}</Overseas><Ecm>{10}</Ecm><V34Modem>{11}</V34Modem><Check>{12}</Check></FaxCommonMode></FaxConfiguration><ReferLicence><UseReferLicence>{13}</UseReferLicence><ReferPossibleLevel>{14}</ReferPossibleLevel></ReferLicence></Abbr>";
            return string.Format(strtmp
                            , InputData.Abbr.AbbrNo
                            , EscapeXmlText(InputData.Abbr.Name)
                            , EscapeXmlText(InputData.Abbr.SearchKey)
                            , InputData.Abbr.WellUse
                            , InputData.Abbr.SendConfiguration.AddressInfo.SendMode
                            , EscapeXmlText(InputData.Abbr.SendConfiguration.AddressInfo.FaxMode.PhoneNumber)
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.FaxCapability
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.CommLine.Auto
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.CommLine.Line
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.Overseas
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.Ecm
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.V34Modem
                            , InputData.Abbr.FaxConfiguration.FaxCommonMode.Check
                            , InputData.Abbr.ReferLicence.UseReferLicence
                            , InputData.Abbr.ReferLicence.ReferPossibleLevel);
        }
    }
}
