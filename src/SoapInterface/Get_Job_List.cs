/*
 * Requests the device's job list for one job type and an optional range condition, then unpacks
 * the reply into cGetJobListOPData. Execute turns the caller's ObtainCondition into an XML
 * fragment, inserts it with the auth key and job type into the request, sends it through m_Req and
 * logs both directions. On an ACK, GetResponseToObject sizes the output arrays from the reply's
 * ArraySize and fills one cJob per Job element, converting text fields to enums through
 * CEnumConverter. Results come back as -1, -4 or -7, with the raw reply in m_Response and any NACK
 * fault in m_Fault.
 */
using System;
using System.Xml;
using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using System.Diagnostics;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    public class Get_Job_List
    {
        /// <summary>
        /// {0} is the auth key, {1} the job type and {2} the ObtainCondition fragment built in
        /// Execute; all three go in with no XML escaping.
        /// </summary>
        private const string COMMAND = "AppReqGetJobList";
        private const string MESSAGE =
            "<AppReqGetJobList>" +
             "<RequestItem>JobList</RequestItem>" +
             "<OperatorInfo>" +
               "<AuthKey>{0}</AuthKey>" +
             "</OperatorInfo>" +
             "<JobListCondition>" +
               "<JobType>{1}</JobType>" +
               "{2}" +
             "</JobListCondition>" +
           "</AppReqGetJobList>";

        /// <summary>
        /// Raw reply from the last call, set before the ACK check so it is kept for NACK and parse
        /// failures too.
        /// </summary>
        public string m_Response;
        /// <summary>
        /// Written only on a NACK; an ACK leaves any fault from an earlier call on this instance.
        /// </summary>
        public CFault m_Fault;

        /// <summary>
        /// プロトコルを実行する 
        /// </summary>
        /// <param name="objInnerBase">SoapInnerBase</param>
        /// <returns>戻り値</returns>
        public int Execute(SoapInnerBase objInnerBase, cGetJobListIPData InData, ref cGetJobListOPData OutData)
        {
            string response;
            // Used as is when Type matches none of the three cases below, so the request then
            // carries an empty ObtainCondition element.
            string sObtainCondition = "<ObtainCondition />";
            // This switch and the message formatting below run before the try, so an exception
            // thrown while building the request reaches the caller rather than becoming -7.
            switch (InData.ObtainCondition.Type)
            {
                // Example: Start 0 and Length 20 yield
                // <ObtainCondition><Type>OffsetList</Type><OffsetRange><Start>0</Start><Length>20</Length></OffsetRange></ObtainCondition>.
                case eComObtainType.OffsetList:
                    sObtainCondition = string.Format(
                        "<ObtainCondition><Type>OffsetList</Type><OffsetRange><Start>{0}</Start><Length>{1}</Length></OffsetRange></ObtainCondition>",
                      InData.ObtainCondition.OffsetRange.Start,
                      InData.ObtainCondition.OffsetRange.Length
                      );
                    break;
                // IndexList sends a Start and End pair instead of Start and Length; Start 5 and
                // End 9 give <IndexRange><Start>5</Start><End>9</End></IndexRange> inside the
                // condition.
                case eComObtainType.IndexList:
                    sObtainCondition = string.Format(
                        "<ObtainCondition><Type>IndexList</Type><IndexRange><Start>{0}</Start><End>{1}</End></IndexRange></ObtainCondition>",
                      InData.ObtainCondition.IndexRange.Start,
                      InData.ObtainCondition.IndexRange.End
                        );
                    break;
                // SpecifiedNo sends a single number and no range.
                case eComObtainType.SpecifiedNo:
                    sObtainCondition = string.Format(
                        "<ObtainCondition><Type>SpecifiedNo</Type><SpecifiedNo>{0}</SpecifiedNo></ObtainCondition>",
                      InData.ObtainCondition.SpecifiedNo
                        );
                    break;
            }

            //リクエスト情報作成
            string message = string.Format(MESSAGE,
                                           objInnerBase.m_AuthKey,
                                           InData.JobType,
                                           sObtainCondition);
            int Timeout = 0;
            int MaxRetryCnt = 0;

            // ログ
            SoapInnerBase.xmllog("AppReqGetJobList Request", message);

            // 通信処理
            try
            {
                //通信処理(通信機能を実施)
                response = objInnerBase.m_Req.Request(
                    COMMAND,
                    Timeout,
                    MaxRetryCnt,
                    message);
                m_Response = response;

                // ログ
                SoapInnerBase.xmllog("AppReqGetJobList Response", response);

                // -1 when the ACK parses, -4 on a NACK, -7 when GetResponseToObject returns false
                // or anything in the try throws.
                if (CMessageUtility.IsAck(response, objInnerBase.m_MessageNamespace) == true)
                { // ACKの場合
                    // A job list that fails to parse returns -7, as an exception would.
                    if (!GetResponseToObject(response, objInnerBase.m_MessageNamespace, ref OutData))
                    {
                        SoapInnerBase.log("Get_Job_List", false);
                        return -7;
                    }

                    SoapInnerBase.log("Get_Job_List", true);
                }
                else
                { // NACKの場合 結果通知
                    m_Fault = CMessageUtility.GetFault(response, objInnerBase.m_MessageNamespace);
                    SoapInnerBase.log("Get_Job_List", false);
                    return -4;
                }

                //正常
                return -1;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return -7;

            }
        }


        /// <summary>
        /// xmlメッセージを構造体に変換する
        /// </summary>
        /// <param name="xmlMessage">xmlメッセージ</param>
        /// <param name="MessageNamespace">xml名前空間</param>
        /// <param name="OutData">構造体</param>
        /// <returns>変換結果</returns>
        private bool GetResponseToObject(string xmlMessage, string MessageNamespace, ref cGetJobListOPData OutData)
        {
            // Returns true once every Job element has been copied, and false on any exception,
            // such as malformed XML, more Job elements than ArraySize, or a helper that throws.
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xmlMessage);

                XmlNamespaceManager nsManager = new XmlNamespaceManager(xmlDoc.NameTable);
                nsManager.AddNamespace("m", MessageNamespace);

                // ArraySize from the reply sets the length of both output arrays, while the Job
                // elements themselves are counted only by the loop below. A negative size makes
                // the allocation throw, which is caught and gives false.
                OutData.JobList.ArraySize = CMessageUtility.GetNodeShort(xmlDoc, nsManager, "/JobList/ArraySize");
                OutData.JobList.Job = new cJob[OutData.JobList.ArraySize];
                // JobParaInf.Job gets a separate array of the same length; only its PaperOutput
                // field is written below.
                OutData.JobParaInf.Job = new cJob[OutData.JobList.ArraySize];

                XmlNodeList nodelist;
                // The leading // matches JobList/Job at any depth in the reply, in document order,
                // and that order sets each job's index.
                nodelist = xmlDoc.SelectNodes("//JobList/Job", nsManager);

                // Index into both arrays. If the reply holds more Job elements than ArraySize
                // says, the write past the end throws and the whole parse returns false; if it
                // holds fewer, the trailing entries stay as allocated.
                int JobCount = 0;
                foreach (XmlNode node in nodelist)
                {
                    // Every field is read through a helper with a path relative to the current Job
                    // node; text that maps to an enum goes through CEnumConverter, and the
                    // SendMode converter serves SubSendMode too.
                    OutData.JobList.Job[JobCount].JobID = CMessageUtility.GetNodeItemLong(node, "/JobID");
                    OutData.JobList.Job[JobCount].KindOfJob.JobType =
                        CEnumConverter.StrToComJobType(CMessageUtility.GetNodeItemStr(node, "/KindOfJob/JobType"));
                    OutData.JobList.Job[JobCount].KindOfJob.JobDetail.SendMode =
                        CEnumConverter.StrToComSendMode(CMessageUtility.GetNodeItemStr(node, "/KindOfJob/JobDetail/SendMode"));
                    OutData.JobList.Job[JobCount].KindOfJob.JobDetail.SubSendMode =
                        CEnumConverter.StrToComSendMode(CMessageUtility.GetNodeItemStr(node, "/KindOfJob/JobDetail/SubSendMode"));
                    OutData.JobList.Job[JobCount].KindOfJob.JobDetail.LockJob =
                        CMessageUtility.GetNodeItemBool(node, "/KindOfJob/JobDetail/LockJob");
                    OutData.JobList.Job[JobCount].KindOfJob.JobDetail.DriverJobID =
                        CMessageUtility.GetNodeItemStr(node, "/KindOfJob/JobDetail/DriverJobID");
                    OutData.JobList.Job[JobCount].KindOfJob.JobDetail.SessionId =
                        CMessageUtility.GetNodeItemStr(node, "/KindOfJob/JobDetail/SessionId");
                    OutData.JobList.Job[JobCount].JobCommonMode.UserName =
                        CMessageUtility.GetNodeItemStr(node, "/JobCommonMode/UserName");
                    OutData.JobList.Job[JobCount].JobCommonMode.JobName =
                        CMessageUtility.GetNodeItemStr(node, "/JobCommonMode/JobName");
                    OutData.JobList.Job[JobCount].JobCommonMode.ServerName =
                        CMessageUtility.GetNodeItemStr(node, "/JobCommonMode/ServerName");
                    OutData.JobList.Job[JobCount].JobCommonMode.TransactionNo =
                        CMessageUtility.GetNodeItemLong(node, "/JobCommonMode/TransactionNo");
                    OutData.JobList.Job[JobCount].JobCommonMode.TrackInfo =
                        CMessageUtility.GetNodeItemStr(node, "/JobCommonMode/TrackInfo");
                    // Create and estimated end times are read field by field as shorts, year down
                    // to minute, with no seconds.
                    OutData.JobList.Job[JobCount].JobTime.CreateTime.Year =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/CreateTime/Year");
                    OutData.JobList.Job[JobCount].JobTime.CreateTime.Month =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/CreateTime/Month");
                    OutData.JobList.Job[JobCount].JobTime.CreateTime.Day =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/CreateTime/Day");
                    OutData.JobList.Job[JobCount].JobTime.CreateTime.Hour =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/CreateTime/Hour");
                    OutData.JobList.Job[JobCount].JobTime.CreateTime.Minute =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/CreateTime/Minute");
                    OutData.JobList.Job[JobCount].JobTime.EstimateEndTime.Year =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/EstimateEndTime/Year");
                    OutData.JobList.Job[JobCount].JobTime.EstimateEndTime.Month =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/EstimateEndTime/Month");
                    OutData.JobList.Job[JobCount].JobTime.EstimateEndTime.Day =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/EstimateEndTime/Day");
                    OutData.JobList.Job[JobCount].JobTime.EstimateEndTime.Hour =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/EstimateEndTime/Hour");
                    OutData.JobList.Job[JobCount].JobTime.EstimateEndTime.Minute =
                        CMessageUtility.GetNodeItemShort(node, "/JobTime/EstimateEndTime/Minute");
                    // Status, output tray, line and destination kind arrive as text and are
                    // converted to enums on these lines.
                    OutData.JobList.Job[JobCount].JobStatus.Status =
                        CEnumConverter.StrToComJobStatus(CMessageUtility.GetNodeItemStr(node, "/JobStatus/Status"));
                    OutData.JobList.Job[JobCount].JobNumber.CopyNumber =
                        CMessageUtility.GetNodeItemShort(node, "/JobNumber/CopyNumber");
                    OutData.JobList.Job[JobCount].JobNumber.DocumentNumber =
                        CMessageUtility.GetNodeItemShort(node, "/JobNumber/DocumentNumber");
                    OutData.JobList.Job[JobCount].WithPrint.Enable =
                        CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeItemStr(node, "/WithPrint/Enable"));
                    OutData.JobList.Job[JobCount].PaperOutput =
                        CEnumConverter.StrToComOutputTrayID(CMessageUtility.GetNodeItemStr(node, "/PaperOutput"));
                    OutData.JobList.Job[JobCount].Line =
                        CEnumConverter.StrToJobLine(CMessageUtility.GetNodeItemStr(node, "/Line"));
                    // The destination block mixes ints, text and a bool, each read from its own
                    // child path under SendDestination.
                    OutData.JobList.Job[JobCount].SendDestination.Kind =
                        CEnumConverter.StrToSendDestinationKind(CMessageUtility.GetNodeItemStr(node, "/SendDestination/Kind"));
                    OutData.JobList.Job[JobCount].SendDestination.TargetNo =
                        CMessageUtility.GetNodeItemInt(node, "/SendDestination/TargetNo");
                    OutData.JobList.Job[JobCount].SendDestination.TempInfo =
                        CMessageUtility.GetNodeItemStr(node, "/SendDestination/TempInfo");
                    OutData.JobList.Job[JobCount].SendDestination.TargetNum =
                        CMessageUtility.GetNodeItemInt(node, "/SendDestination/TargetNum");
                    OutData.JobList.Job[JobCount].SendDestination.DirectAddress =
                        CMessageUtility.GetNodeItemStr(node, "/SendDestination/DirectAddress");
                    OutData.JobList.Job[JobCount].SendDestination.MultiDestination =
                        CMessageUtility.GetNodeItemBool(node, "/SendDestination/MultiDestination");
                    // This inner try swallows any exception, so a failure here leaves the job's
                    // other fields and the loop unaffected.
                    try
                    {
                        // The test is a plain text search of the job's inner XML; when it matches,
                        // JobParaInf's PaperOutput gets the converter's result for the literal
                        // "1".
                        if (node.InnerXml.Contains("<PaperOutput"))
                        {
                            OutData.JobParaInf.Job[JobCount].PaperOutput =
                                CEnumConverter.StrToComOutputTrayID("1");
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Advanced only after all fields are set, so it equals the number of Job
                    // elements fully processed.
                    JobCount++;
                }

                return true;
            }
            catch (Exception ex)
            {
                // The exception is written only to the debug output; Execute maps the false result
                // to -7.
                Debug.WriteLine(ex);
                return false;
            }
        }


    }
}
