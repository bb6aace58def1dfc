/*
 * Asks the server for the status of one job over the SOAP request channel and copies the reply
 * into a cGetJobStatusOPData. Execute reads InData.JobType to pick the key, either a job ID or a
 * driver job ID. It then hands off to one of two near-identical methods that build the
 * AppReqGetJobStatus XML, send it through objInnerBase.m_Req, log both request and reply, and test
 * the reply for an ack. An acked reply is parsed by GetResponseToObject, and any other reply
 * becomes a CFault kept in m_Fault. The raw reply text stays in m_Response for the caller to read
 * afterwards.
 */
using System;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Inner.SoapInterface;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	/// <summary>
	/// ジョブ情報取得動作クラス
	/// </summary>
	public class Get_Job_Status
	{
		/// <summary>
		/// AppReqGet JobStatus要求コマンド
		/// </summary>
		private const string COMMAND = "AppReqGetJobStatus";

		/// <summary>
		/// AppReqGetJobStatus メッセージ
		/// </summary>
		private const string MESSAGE = "<AppReqGetJobStatus><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo>{1}</AppReqGetJobStatus>";

		/// <summary>
		/// 受信テキスト
		/// </summary>
		public string m_Response;

		/// <summary>
		/// ファウルト内容
		/// </summary>
		public CFault m_Fault;

		/// <summary>
		/// 動作
		/// </summary>
		/// <param name="objInnerBase">innerBaseクラス</param>
		/// <param name="InData">InDataクラス</param>
		/// <param name="OutData">OutDataクラス</param>
		/// <returns>判定</returns>
		public int Execute( SoapInnerBase objInnerBase, cGetJobStatusIPData InData, ref cGetJobStatusOPData OutData )
		{
			// Only the two listed job types send a request; any other value is rejected with
			// SOAPERR_PARA before any XML is built, sent or logged.
			switch( InData.JobType )
			{
				case eComGetJobStatusType .Type_ActiveJob :
					return Execute_ActiveJob( objInnerBase, InData, ref OutData );
				case eComGetJobStatusType .Type_DriverJob :
					return Execute_DriverJob( objInnerBase, InData, ref OutData );
				default :
					SoapInnerBase.log( "Get_Job_Status  SOAPERR_PARA [ InData.JobType ] ", false );
					return (int)SoapException.ErrorCode.SOAPERR_PARA;
			}
		}

		/// <summary>
		/// 動作
		/// </summary>
		/// <param name="objInnerBase">innerBaseクラス</param>
		/// <param name="InData">InDataクラス</param>
		/// <param name="OutData">OutDataクラス</param>
		/// <returns></returns>
		private int Execute_DriverJob( SoapInnerBase objInnerBase, cGetJobStatusIPData InData, ref cGetJobStatusOPData OutData )
		{
			string aResponse;
			// The key element fills the {1} slot right after OperatorInfo, so a DriverJobID of abc
			// gives
			// <AppReqGetJobStatus><OperatorInfo><AuthKey>key</AuthKey></OperatorInfo><DriverJobID>abc</DriverJobID></AppReqGetJobStatus>.
			string aKeys			= string.Format( "<DriverJobID>{0}</DriverJobID>", InData.DriverJobID );
			string aRequest			= string.Format( MESSAGE, objInnerBase.m_AuthKey, aKeys );
			int nProtocol			= 0;
			int nsec				= 0;
			
			SoapInnerBase.xmllog( "AppReqGetJobStatus Request", aRequest );

			try
			{
				// m_Response is assigned only once Request returns, so if Request throws,
				// m_Response still holds the text from an earlier call on this instance.
				aResponse = objInnerBase.m_Req.Request( COMMAND, nProtocol, nsec, aRequest );
				
				m_Response = aResponse;
				SoapInnerBase.xmllog( "AppReqGetJobStatus Response", aResponse );
				
				// Return codes from here are -7 when an acked reply fails to parse, -4 when the
				// reply is not an ack, -1 after a successful parse, and -7 for any exception
				// caught below.
				if( CMessageUtility.IsAck( aResponse, objInnerBase.m_MessageNamespace ) )
				{
					// 受信テキストをクラスに変換する 
					if( !GetResponseToObject( aResponse, objInnerBase.m_MessageNamespace, ref OutData ) )
					{
						SoapInnerBase.log( "Get_Job_Status", false );
						return -7;
					}
					SoapInnerBase.log( "Get_Job_Status", true );
				}
				else
				{
					// ファウルト内容を格納
					m_Fault = CMessageUtility.GetFault( aResponse, objInnerBase.m_MessageNamespace );

					// m_Fault is written only on this path and is never cleared on success, so a
					// fault from an earlier call on the same instance stays visible.
					SoapInnerBase.log( "Get_Job_Status", false );
					return -4;
				}
				
				// Reached only after the ack was parsed into OutData, so -1 is what the caller
				// sees on success.
				return -1;
			}
			catch( Exception ex )
			{
				// Exceptions from Request, IsAck, GetFault or parsing all land here and map to -7,
				// the same code as a parse failure.
				Debug.WriteLine( ex );
				return -7;
			}
		}
	
		/// <summary>
		/// 動作
		/// </summary>
		/// <param name="objInnerBase">innerBaseクラス</param>
		/// <param name="InData">InDataクラス</param>
		/// <param name="OutData">OutDataクラス</param>
		/// <returns></returns>
		private int Execute_ActiveJob( SoapInnerBase objInnerBase, cGetJobStatusIPData InData, ref cGetJobStatusOPData OutData )
		{
			string aResponse;
			// Same flow as Execute_DriverJob; only the key element differs, so a JobID of 42 gives
			// <JobID>42</JobID> in the {1} slot.
			string aKeys			= string.Format( "<JobID>{0}</JobID>", InData.JobID );
			string aRequest			= string.Format( MESSAGE, objInnerBase.m_AuthKey, aKeys );
			int nProtocol			= 0;
			int nsec				= 0;
			
			SoapInnerBase.xmllog( "AppReqGetJobStatus Request", aRequest );

			try
			{
				aResponse = objInnerBase.m_Req.Request( COMMAND, nProtocol, nsec, aRequest );
				
				m_Response = aResponse;
				SoapInnerBase.xmllog( "AppReqGetJobStatus Response", aResponse );
				
				if( CMessageUtility.IsAck( aResponse, objInnerBase.m_MessageNamespace ) )
				{
					// 受信テキストをクラスに変換する 
					if( !GetResponseToObject( aResponse, objInnerBase.m_MessageNamespace, ref OutData ) )
					{
						SoapInnerBase.log( "Get_Job_Status", false );
						return -7;
					}
					SoapInnerBase.log( "Get_Job_Status", true );
				}
				else
				{
					// ファウルト内容を格納
					m_Fault = CMessageUtility.GetFault( aResponse, objInnerBase.m_MessageNamespace );

					SoapInnerBase.log( "Get_Job_Status", false );
					return -4;
				}
				
				return -1;
			}
			catch( Exception ex )
			{
				Debug.WriteLine( ex );
				return -7;
			}
		}
	
		/// <summary>
		/// 指定されたXmlメッセージをOutDataクラスに変換する
		/// </summary>
		/// <param name="xmlMessage">Xmlレスポンス文字列</param>
		/// <param name="MessageNamespace">名前空間</param>
		/// <param name="OutData">オブジェクト</param>
		/// <returns></returns>
		private bool GetResponseToObject( string xmlMessage, string MessageNamespace, ref cGetJobStatusOPData OutData ) 
		{
			XmlDocument aDoc = new XmlDocument();
			
			try
			{
				// LoadXml throws on malformed text, which the catch turns into false before any
				// OutData field is touched.
				aDoc.LoadXml(xmlMessage);
				// Both callers return -7 when this returns false, so a reply that acks but fails to
				// parse is reported, with OutData partly filled.
				XmlNamespaceManager nsmgr = new XmlNamespaceManager(aDoc.NameTable);
				nsmgr.AddNamespace( "m", MessageNamespace);

				//　JobIDの取得			
				OutData.JobStatus.JobID	= CMessageUtility.GetNodeLong( aDoc, nsmgr, "/JobID" );

				XmlNode node = null;
				//　KindOfJobの取得
				node = aDoc.SelectSingleNode( "//KindOfJob", nsmgr );
				// Each group is filled only when its element occurs somewhere in the document,
				// because the search uses //. When the element is absent, the matching OutData
				// fields keep whatever values they held before the call.
				if( node != null )
				{
					// The text read by GetNodeStr is mapped to an enum by CEnumConverter. JobID
					// above is read whether or not any of these groups exist.
					OutData.JobStatus.KindOfJob.JobType							= CEnumConverter.StrToComJobType	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/KindOfJob/JobType" ) );
				}

				//　KindOfJobの取得
				node = aDoc.SelectSingleNode( "//KindOfJob/JobDetail", nsmgr );
				if( node != null )
				{
					// SendMode and SubSendMode are both converted with StrToComSendMode, so they
					// share one set of enum values.
					OutData.JobStatus.KindOfJob.JobDetail.SendMode				= CEnumConverter.StrToComSendMode	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/KindOfJob/JobDetail/SendMode" ) );
					OutData.JobStatus.KindOfJob.JobDetail.SubSendMode			= CEnumConverter.StrToComSendMode	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/KindOfJob/JobDetail/SubSendMode" ) );
					OutData.JobStatus.KindOfJob.JobDetail.LockJob				= CMessageUtility.GetNodeBool		( aDoc, nsmgr, "/KindOfJob/JobDetail/LockJob" );
					OutData.JobStatus.KindOfJob.JobDetail.DriverJobID			= CMessageUtility.GetNodeStr		( aDoc, nsmgr, "/KindOfJob/JobDetail/DriverJobID" );
					OutData.JobStatus.KindOfJob.JobDetail.SessionId				= CMessageUtility.GetNodeStr		( aDoc, nsmgr, "/KindOfJob/JobDetail/SessionId" );
				}

				node = aDoc.SelectSingleNode( "//JobCommonMode", nsmgr );
				if( node != null )
				{
					OutData.JobStatus.JobCommonMode.UserName					= CMessageUtility.GetNodeStr		( aDoc, nsmgr, "/JobCommonMode/UserName" );
					OutData.JobStatus.JobCommonMode.ServerName					= CMessageUtility.GetNodeStr		( aDoc, nsmgr, "/JobCommonMode/ServerName" );
					OutData.JobStatus.JobCommonMode.JobName						= CMessageUtility.GetNodeStr		( aDoc, nsmgr, "/JobCommonMode/JobName" );
					OutData.JobStatus.JobCommonMode.TransactionNo				= CMessageUtility.GetNodeLong		( aDoc, nsmgr, "/JobCommonMode/TransactionNo" );
					OutData.JobStatus.JobCommonMode.TrackInfo					= CMessageUtility.GetNodeStr		( aDoc, nsmgr, "/JobCommonMode/TrackInfo" );
				}

				// //JobStatus matches the first JobStatus element at any depth, and its presence
				// gates all seven status fields.
				node = aDoc.SelectSingleNode( "//JobStatus", nsmgr );
				if( node != null )
				{
					OutData.JobStatus.JobStatus.Status							= CEnumConverter.StrToComJobStatus	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/JobStatus/Status" )				);
					OutData.JobStatus.JobStatus.JobDetail						= CEnumConverter.StrToJobStatusDetail	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/JobStatus/JobDetail" )            );
					OutData.JobStatus.JobStatus.InputStatus						= CEnumConverter.StrToJobInputStatus	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/JobStatus/InputStatus" )			);
					OutData.JobStatus.JobStatus.OutputStatus					= CEnumConverter.StrToJobOutputStatus	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/JobStatus/OutputStatus" )			);
					OutData.JobStatus.JobStatus.RipStatus						= CEnumConverter.StrToJobRIPStatus		( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/JobStatus/RipStatus" )				);
					OutData.JobStatus.JobStatus.FaxStatus						= CEnumConverter.StrToJobFaxStatus		( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/JobStatus/FaxStatus" )				);
					OutData.JobStatus.JobStatus.FaxJobStatus					= CEnumConverter.StrToJobFaxJobStatus	( CMessageUtility.GetNodeStr( aDoc, nsmgr, "/JobStatus/FaxJobStatus" )			);
					// JobStatusParaInf gets a copy of the already converted JobDetail, so both
					// parts of OutData report the same value. It is set only when JobStatus
					// exists.
					OutData.JobStatusParaInf.JobStatus.JobDetail				= OutData.JobStatus.JobStatus.JobDetail;
				}

				// true means the XML loaded and no lookup threw, not that every group was present
				// in the reply.
				return true;
			}
			catch( Exception ex )
			{
				Debug.WriteLine( ex );
				return false;
			}
		}
	}
}
