/*
 * Sends one AppReqDeleteJob request built from the session AuthKey, the job number and the delete
 * factor, then turns the reply into a status code. Execute formats and logs the XML body and sends
 * it through objSoapIB.m_Req. It keeps the raw reply in m_Response and, when the reply is not an
 * acknowledgement, stores the parsed fault in m_Fault. It returns -1 on acknowledgement, -4 on a
 * fault reply and -7 when any step inside the try throws.
 */
namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// DeleteJobメソッドを実装したクラスです。
    /// </summary>
    public class Delete_Job
    {
        #region "定数宣言"

        /// <summary>
        /// このクラスで使用する定数を宣言します。
        /// </summary>
        /// <remarks>
        /// COMMAND:AppReqDeleteJob
        /// MESSAGE:<AppReqDeleteJob><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><JobID>{1}</JobID><JobDeleteFactor>{2}</JobDeleteFactor></AppReqDeleteJob>
        /// </remarks>
        private const string COMMAND = "AppReqDeleteJob";
        /// <summary>
        /// Filled by string.Format in Execute: {0} is the AuthKey, {1} is DeleteFlg.DeleteNo and
        /// {2} is DeleteFactor, which as an enum is written through its ToString, so its member
        /// name appears rather than its number.
        /// </summary>
        private const string MESSAGE = "<AppReqDeleteJob><OperatorInfo><AuthKey>{0}</AuthKey></OperatorInfo><JobID>{1}</JobID><JobDeleteFactor>{2}</JobDeleteFactor></AppReqDeleteJob>";

        #endregion

        #region "フィールド"
        /// <summary>
        /// Responseを保持します。
        /// </summary>
        public string m_Response;

        /// <summary>
        /// Faultを保持します。
        /// </summary>
        public DRADEVIO.OpenApiSDKv3.Inner.Data.CFault m_Fault;

        #endregion

        #region "メソッド"
        /// <summary>
        /// DeleteJobメソッドの処理を実装します。
        /// </summary>
        /// <param name="objSoapIB">SoapInnerBaseクラスのオブジェクト</param>
        /// <param name="DeleteFactor">削除方法</param>
        /// <param name="DeleteFlg">自データ削除フラグを設定する引数情報</param>
        /// <returns>処理結果を返却します。</returns>
        public int Execute(
                  SoapInnerBase objSoapIB,
                  ref DRADEVIO.OpenApiSDKv3.Outer.Struct.eDeleteFactor DeleteFactor,
                  ref DRADEVIO.OpenApiSDKv3.Outer.Struct.cComDeleteFlg DeleteFlg)
        {
            // インナーサービス内で使用する変数
            string res;
            // リクエスト用メッセージ作成
            string strAuthKey = objSoapIB.m_AuthKey;
            string requestmessage = string.Format(MESSAGE, strAuthKey, DeleteFlg.DeleteNo, DeleteFactor);
            // タイムアウト
            int Timout = 0;
            // コネクトタイムアウト
            int ConnectTimeOut = 0;

            // The request is logged before the try, so an exception from this logging call reaches
            // the caller instead of becoming -7.
            SoapInnerBase.xmllog("AppReqDeleteJob Request", requestmessage);
            try
            {
                // 処理の実行
                res = objSoapIB.m_Req.Request(COMMAND, Timout, ConnectTimeOut, requestmessage);
                // m_Response is set before the acknowledgement check, so the raw reply stays
                // readable after a -4 result; m_Fault is written only on that path and otherwise
                // keeps any earlier value.
                m_Response = res;
                SoapInnerBase.xmllog("AppReqDeleteJob Response", res);
                
                //戻りデータのチェック
                if (CMessageUtility.IsAck(res, objSoapIB.m_MessageNamespace))
                {
                }
                else
                {
                    m_Fault = CMessageUtility.GetFault(res, objSoapIB.m_MessageNamespace);
                    SoapInnerBase.log("Delete_Job", false);
                    return -4;	// DEVICEエラー
                }
                SoapInnerBase.log("Delete_Job", true);
                return -1;		// 正常終了

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
                return -7;	// 本体メソッドエラー
            }
        }

        #endregion
    }
}
