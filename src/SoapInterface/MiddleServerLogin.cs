/*
 * Logs in to the device. It builds an AppReqLogin message from the timeout, the language and a
 * custom setting whose optional value lists are nested and XML-escaped, then posts it. On success
 * the returned auth key and auth number are stored both here and on the shared SoapInnerBase,
 * whose m_AuthKey the other request classes send. The shared auth key is cleared before posting,
 * so a fault reply leaves it empty. Results are CompletionCode or SoapException.ErrorCode values
 * cast to int.
 */
using System;

using DRADEVIO.OpenApiSDKv3.Inner.Services;

namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	public class MiddleServerLogin
	{

		public string m_Response;
		/// <summary>
		/// Copy of the auth key extracted from the last acknowledged reply.
		/// </summary>
		public string m_AuthKey;
		public long m_AuthNo;
		protected readonly short sAUTHKEY_LIFETIME = 60;

		/// Login処理
		public int Execute(SoapInnerBase objInnerBase, Data.sLogin sLoginData)
		{
			string AppResMessage;
			string sReqMessage = "";
			// Stays empty unless value lists are supplied, so CustomSetting then carries only its
			// Id.
			string sCustomMessage = "";
			string sValueListMessage = "";
			string sValuesMessage = "";

			int MainResult = 0;
			int SubResult = 0;
			int i;
			int j;

			//ValueList生成
			if (sLoginData.CustomSetting.ValueListList.ArraySize > 0)
			{
				sValueListMessage = "";
				//ValueListList生成
				for (i = 0;i < sLoginData.CustomSetting.ValueListList.ArraySize;i++)
				{
					//Values生成
					sValuesMessage = "";
					// Each loop runs to its ArraySize, and all of this runs before the try, so an
					// index past the Value or ValueList arrays throws straight to the caller
					// instead of becoming SOAPERR_NOTRANSMIT.
					for (j = 0;j < sLoginData.CustomSetting.ValueListList.ValueList[i].ArraySize;j++)
					{
						sValuesMessage += string.Format("<Value>{0}</Value>",
							System.Security.SecurityElement.Escape(sLoginData.CustomSetting.ValueListList.ValueList[i].Value[j]));
					}
					// e.g. Id "A" with values "x" and "y" gives
					// <ValueList><Id>A</Id><ArraySize>2</ArraySize><Value>x</Value><Value>y</Value></ValueList>.
					sValueListMessage += string.Format("<ValueList><Id>{0}</Id><ArraySize>{1}</ArraySize>{2}</ValueList>",
							System.Security.SecurityElement.Escape(sLoginData.CustomSetting.ValueListList.ValueList[i].Id),
							sLoginData.CustomSetting.ValueListList.ValueList[i].ArraySize,
							sValuesMessage);
				}
				sCustomMessage = string.Format("<ValueListList><ArraySize>{0}</ArraySize>{1}</ValueListList>",
					sLoginData.CustomSetting.ValueListList.ArraySize,
					sValueListMessage);
			}

			//Login入力電文生成
			string sAppReqMessage = "<AppReqLogin><TimeOut>{0}</TimeOut><Language>{1}</Language><CustomSetting><Id>{2}</Id>{3}</CustomSetting></AppReqLogin>";
			// Timeout and Language are inserted as given; only the setting Id is escaped here.
			sReqMessage = string.Format(sAppReqMessage, sLoginData.Timeout, sLoginData.Language, System.Security.SecurityElement.Escape(sLoginData.CustomSetting.Id), sCustomMessage);

			SoapInnerBase.xmllog("Login Request", sReqMessage);
			try
			{
				//認証キークリア
				objInnerBase.m_AuthKey = "";

				//HTTP-POST
				AppResMessage = objInnerBase.m_Req.Request("AppReqLogin", MainResult, SubResult, sReqMessage);
				// Kept for the auth key and auth number extraction below, and set on fault replies
				// too.
				m_Response = AppResMessage;
				SoapInnerBase.xmllog("Login Response", AppResMessage);

				//レスポンス解析
				if (CMessageUtility.IsAck(AppResMessage, objInnerBase.m_MessageNamespace))
				{
					//応答エラーなし
					m_AuthKey = CMessageUtility.ExtractAuthKey(m_Response, objInnerBase.m_MessageNamespace);
					//認証No.取得
					m_AuthNo = 0;
					// A missing or non-numeric AuthNo leaves m_AuthNo at 0, because TryParse
					// writes 0 on failure.
					long.TryParse(CMessageUtility.GetResponseNode(m_Response, objInnerBase.m_MessageNamespace, "/AuthNo"), out m_AuthNo);
					//認証キー取得
					objInnerBase.m_AuthKey = m_AuthKey;
					objInnerBase.m_AuthNo = m_AuthNo;
				}
				else
				{
					//応答にエラーあり
					SoapInnerBase.log("Login", false);

					//FaultInfo情報取り込み
					objInnerBase.m_Fault = CMessageUtility.GetFault(AppResMessage, objInnerBase.m_MessageNamespace);	//初公開アセンブリからm_Faultは利用できないのでプロパティ sLastOapErrorFaultRequest に反映する

					// Copies the fault into LastOapError_ErrorDetails, whose text selects the
					// return code below.
					objInnerBase.GetOpenApiError();

					//エラーコードの判別
					if (objInnerBase.LastOapError_ErrorDetails == "AuthIllegalPassword")	//sLastOapError_FaultRequest==null⇒New buildの場合無しだったのでsLastOapError_ErrorDetailsを使う
					{
						//認証不正
						return (int)CompletionCode.SOAPERR_AUTHILLEGALPASSWORD;
					}
					else if (objInnerBase.LastOapError_ErrorDetails == "AuthServerAuthFailure")
					{
						//許可なしのユーザ
						return (int)SoapException.ErrorCode.SOAPERR_INVALID_AUTH;
					}
					else
					{
						//ログインエラー
						return (int)CompletionCode.SOAPERR_ERROR;
					}
				}

				//AuthKey データ判定
				if (m_AuthKey is null || m_AuthKey == "")
				{
					// An acknowledged reply without an auth key still counts as a failed login;
					// the shared key was already set to this empty value.
					SoapInnerBase.log("Login", false);
					return (int)CompletionCode.SOAPERR_ERROR;
				}
			}
			//Catch ハンドリング対象構文エラーをキャッチ
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e);
				// Any exception while posting or parsing maps to SOAPERR_NOTRANSMIT.
				return (int)CompletionCode.SOAPERR_NOTRANSMIT;
			}

			// Success requires an acknowledgement and a non-empty auth key.
			SoapInnerBase.log("Login", true);
			return (int)CompletionCode.SOAPERR_SUCCESS;
		}
	}

}
