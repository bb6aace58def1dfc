/*
 * Fetches job history from the device. Execute turns the caller's obtain condition into an
 * ObtainCondition element and posts an AppReqGetJobList message with the shared auth key and job
 * type. On an acknowledged reply GetResponseToObject parses each JobHistory node into a
 * cJobHistory entry, converting strings to enums through CEnumConverter. Execute keeps the raw
 * reply in m_Response, stores a fault in m_Fault, and returns -1 on success, -4 on a fault reply,
 * and -7 on a parse failure or exception.
 */
using System;
using System.Xml;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class Get_Job_historyList
	{
		private const string COMMAND = "AppReqGetJobList";
        /// <summary>
        /// {0} auth key, {1} job type, {2} a complete ObtainCondition element built in Execute.
        /// </summary>
        private const string MESSAGE = @"<AppReqGetJobList><RequestItem>JobHistory</RequestItem><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><JobListCondition><JobType>{1}</JobType>{2}</JobListCondition></AppReqGetJobList>";

		public string m_Response;
		public Data.CFault m_Fault;

        /// <summary>
        /// The request is built from InData only; OutData is written only after an acknowledged
        /// reply.
        /// </summary>
        public int Execute(SoapInnerBase objInnerBase, DRADEVIO.OpenApiSDKv3.Outer.Struct.cGetJobhistoryListIPData InData, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cGetJobhistoryListOPData OutData)
        {
            // Used when the type matches none of the three cases, so the device gets an empty
            // condition.
            string sObtainCondition = "<ObtainCondition />";

            switch (InData.ObtainCondition.Type)
            {
                case DRADEVIO.OpenApiSDKv3.Outer.Struct.eComObtainType.OffsetList:
                    // Offset form, e.g. Start 0 and Length 10 gives
                    // <OffsetRange><Start>0</Start><Length>10</Length></OffsetRange>.
                    sObtainCondition = string.Format(@"<ObtainCondition><Type>OffsetList</Type><OffsetRange><Start>{0}</Start><Length>{1}</Length></OffsetRange></ObtainCondition>", InData.ObtainCondition.OffsetRange.Start, InData.ObtainCondition.OffsetRange.Length);
                    break;
                case DRADEVIO.OpenApiSDKv3.Outer.Struct.eComObtainType.IndexList:
                    // Index form uses Start and End instead of a length.
                    sObtainCondition = string.Format(@"<ObtainCondition><Type>IndexList</Type><IndexRange><Start>{0}</Start><End>{1}</End></IndexRange></ObtainCondition>", InData.ObtainCondition.IndexRange.Start, InData.ObtainCondition.IndexRange.End);
                    break;
                case DRADEVIO.OpenApiSDKv3.Outer.Struct.eComObtainType.SpecifiedNo:
                    // Requests one job by its number.
                    sObtainCondition = string.Format(@"<ObtainCondition><Type>SpecifiedNo</Type><SpecifiedNo>{0}</SpecifiedNo></ObtainCondition>", InData.ObtainCondition.SpecifiedNo);
                    break;
            }
            string appResMessage;

			/// 
			/// AppReqGetJobList電文要求作成
			/// 
			string appReqMessage = string.Format(MESSAGE,
                                    objInnerBase.m_AuthKey,
                                    InData.JobType,
                                    sObtainCondition);
			int mainResult = 0;     ///MFP側で未使用（省略不可）
			int subResult = 0;      ///MFP側で未使用（省略不可）
			// Logged before the try, so the request is logged even if the POST throws.
			SoapInnerBase.xmllog("AppReqGetJobList Request", appReqMessage);
			try
			{

				/// POST送信,レスポンス受信処理
				appResMessage = objInnerBase.m_Req.Request(COMMAND, mainResult, subResult, appReqMessage);
				// Kept whether or not the reply is acknowledged.
				m_Response = appResMessage;
				SoapInnerBase.xmllog("AppReqGetJobList Response", appResMessage);

				/// エラー確認	
				if (CMessageUtility.IsAck(appResMessage, objInnerBase.m_MessageNamespace))
				{
                    // Parse errors return -7, as in the other list requests.
                    if (!GetResponseToObject(appResMessage, objInnerBase.m_MessageNamespace, ref OutData))
                    {
                        SoapInnerBase.log("Get_Job_historyList", false);
                        return -7;
                    }
					// Success is logged only after parsing has succeeded.
					SoapInnerBase.log("Get_Job_historyList", true);
				}
				else
				{
					/// FaultInfo情報取り込み（格納先はCommandMessageに保持）
                    m_Fault = CMessageUtility.GetFault(appResMessage, objInnerBase.m_MessageNamespace);
					// エラー処理、エラーコード返却
					SoapInnerBase.log("Get_Job_historyList", false);
					// -4 means a fault reply; details are in m_Fault.
					return -4;
				}
			}
			/// Catch ハンドリング対象構文エラーをキャッチ
			catch (Exception e)
			{
				// Exceptions from the POST or the acknowledgement check end here.
				System.Diagnostics.Debug.WriteLine(e);
				// エラー処理、エラーコード返却
				return -7;
			}
			/// 正常終了
			return -1;
		}

        /// <summary>
        /// Allocates two arrays of ArraySize entries, JobhistoryList.JobHistory and
        /// JobhistoryParaInf.JobHistory. It then fills slot i from the i-th JobHistory node in
        /// document order, reading every field by a path relative to that node. More nodes than
        /// ArraySize make the write past the array throw, and the method returns false; fewer nodes
        /// leave trailing slots at defaults.
        /// </summary>
        private bool GetResponseToObject(string xmlMessage, string MessageNamespace, ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cGetJobhistoryListOPData OutData)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlMessage);
                System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("m", MessageNamespace);
                // The array length comes from the reply's ArraySize, not from the count of nodes
                // found.
                OutData.JobhistoryList.ArraySize = CMessageUtility.GetNodeShort(doc, nsmgr, "/JobHistoryList/ArraySize");
                OutData.JobhistoryList.JobHistory = new DRADEVIO.OpenApiSDKv3.Outer.Struct.cJobHistory[OutData.JobhistoryList.ArraySize];
                // Parallel array of the same length; only PaperOutput is written into it, below.
                OutData.JobhistoryParaInf.JobHistory = new DRADEVIO.OpenApiSDKv3.Outer.Struct.cJobHistory[OutData.JobhistoryList.ArraySize];
                System.Xml.XmlNodeList nodes = doc.SelectNodes("//JobHistoryList/JobHistory", nsmgr);
                int i = 0;
                foreach (System.Xml.XmlNode n in nodes)
                {
                    // Numeric fields use long or short readers, while enum fields are read as
                    // strings and mapped through CEnumConverter.
                    OutData.JobhistoryList.JobHistory[i].JobID = CMessageUtility.GetNodeItemLong(n, "/JobID");
                    OutData.JobhistoryList.JobHistory[i].KindOfJob.JobType = CEnumConverter.StrToComJobType(CMessageUtility.GetNodeItemStr(n, "/KindOfJob/JobType"));

                    // SendMode and SubSendMode are mapped through the same converter.
                    OutData.JobhistoryList.JobHistory[i].KindOfJob.JobDetail.SendMode = CEnumConverter.StrToComSendMode(CMessageUtility.GetNodeItemStr(n, "/KindOfJob/JobDetail/SendMode"));
                    OutData.JobhistoryList.JobHistory[i].KindOfJob.JobDetail.SubSendMode = CEnumConverter.StrToComSendMode(CMessageUtility.GetNodeItemStr(n, "/KindOfJob/JobDetail/SubSendMode"));
                    OutData.JobhistoryList.JobHistory[i].KindOfJob.JobDetail.LockJob = CMessageUtility.GetNodeItemBool(n, "/KindOfJob/JobDetail/LockJob");
                    OutData.JobhistoryList.JobHistory[i].KindOfJob.JobDetail.DriverJobID = CMessageUtility.GetNodeItemStr(n, "/KindOfJob/JobDetail/DriverJobID");

                    OutData.JobhistoryList.JobHistory[i].JobCommonMode.UserName = CMessageUtility.GetNodeItemStr(n, "/JobCommonMode/UserName");
                    OutData.JobhistoryList.JobHistory[i].JobCommonMode.JobName = CMessageUtility.GetNodeItemStr(n, "/JobCommonMode/JobName");
                    OutData.JobhistoryList.JobHistory[i].JobCommonMode.ServerName = CMessageUtility.GetNodeItemStr(n, "/JobCommonMode/ServerName");
                    OutData.JobhistoryList.JobHistory[i].JobCommonMode.TransactionNo = CMessageUtility.GetNodeItemLong(n, "/JobCommonMode/TransactionNo");
                    OutData.JobhistoryList.JobHistory[i].JobCommonMode.TrackInfo = CMessageUtility.GetNodeItemStr(n, "/JobCommonMode/TrackInfo");

                    // Creation and end times are stored split into year, month, day, hour and
                    // minute shorts; no seconds are read.
                    OutData.JobhistoryList.JobHistory[i].JobTime.CreateTime.Year = CMessageUtility.GetNodeItemShort(n, "/JobTime/CreateTime/Year");
                    OutData.JobhistoryList.JobHistory[i].JobTime.CreateTime.Month = CMessageUtility.GetNodeItemShort(n, "/JobTime/CreateTime/Month");
                    OutData.JobhistoryList.JobHistory[i].JobTime.CreateTime.Day = CMessageUtility.GetNodeItemShort(n, "/JobTime/CreateTime/Day");
                    OutData.JobhistoryList.JobHistory[i].JobTime.CreateTime.Hour = CMessageUtility.GetNodeItemShort(n, "/JobTime/CreateTime/Hour");
                    OutData.JobhistoryList.JobHistory[i].JobTime.CreateTime.Minute = CMessageUtility.GetNodeItemShort(n, "/JobTime/CreateTime/Minute");
                    OutData.JobhistoryList.JobHistory[i].JobTime.EndTime.Year = CMessageUtility.GetNodeItemShort(n, "/JobTime/EndTime/Year");
                    OutData.JobhistoryList.JobHistory[i].JobTime.EndTime.Month = CMessageUtility.GetNodeItemShort(n, "/JobTime/EndTime/Month");
                    OutData.JobhistoryList.JobHistory[i].JobTime.EndTime.Day = CMessageUtility.GetNodeItemShort(n, "/JobTime/EndTime/Day");
                    OutData.JobhistoryList.JobHistory[i].JobTime.EndTime.Hour = CMessageUtility.GetNodeItemShort(n, "/JobTime/EndTime/Hour");
                    OutData.JobhistoryList.JobHistory[i].JobTime.EndTime.Minute = CMessageUtility.GetNodeItemShort(n, "/JobTime/EndTime/Minute");
                    // TransactionTime is read as a long, separate from the split times above.
                    OutData.JobhistoryList.JobHistory[i].JobTime.TransactionTime = CMessageUtility.GetNodeItemLong(n, "/JobTime/TransactionTime");

                    // Result, delete cause and force-end cause each use their own converter.
                    OutData.JobhistoryList.JobHistory[i].JobResult.Result = CEnumConverter.StrToComJobResult(CMessageUtility.GetNodeItemStr(n, "/JobResult/Result"));
                    OutData.JobhistoryList.JobHistory[i].JobResult.DeleteCause = CEnumConverter.StrToJobDeleteCause(CMessageUtility.GetNodeItemStr(n, "/JobResult/DeleteCause"));
                    OutData.JobhistoryList.JobHistory[i].JobResult.ForceEndCause = CEnumConverter.StrToJobForceEndCause(CMessageUtility.GetNodeItemStr(n, "/JobResult/ForceEndCause"));

                    OutData.JobhistoryList.JobHistory[i].JobNumber.CopyNumber = CMessageUtility.GetNodeItemShort(n, "/JobNumber/CopyNumber");
                    OutData.JobhistoryList.JobHistory[i].JobNumber.DocumentNumber = CMessageUtility.GetNodeItemShort(n, "/JobNumber/DocumentNumber");

                    OutData.JobhistoryList.JobHistory[i].WithPrint.Enable = CEnumConverter.StrToComOnOffEnabled(CMessageUtility.GetNodeItemStr(n, "/WithPrint/Enable"));
                    OutData.JobhistoryList.JobHistory[i].Destination = CMessageUtility.GetNodeItemStr(n, "/Destination");
                    // PaperOutput in the main list is the converted value read from the reply.
                    OutData.JobhistoryList.JobHistory[i].PaperOutput = CEnumConverter.StrToComOutputTrayID(CMessageUtility.GetNodeItemStr(n, "/PaperOutput"));

                    try
                    {
                        // In the parallel array, PaperOutput is set to the value converted from
                        // "1" whenever the node's inner XML contains a PaperOutput element, and
                        // left at default otherwise.
                        if (n.InnerXml.Contains(@"<PaperOutput"))
                        {
                            OutData.JobhistoryParaInf.JobHistory[i].PaperOutput = CEnumConverter.StrToComOutputTrayID("1");
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    // i must advance once per node to keep both arrays aligned with the node
                    // order.
                    i++;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
                // Any exception in loading or reading the reply turns into false, which Execute
                // maps to -7.
                return false;
            }
            return true;
        }
    }

}
