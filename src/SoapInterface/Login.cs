/*
 * Performs device logins over the SOAP request channel held by SoapInnerBase and maps each outcome
 * to a CompletionCode value. One Execute sends an administrator login directly. The other first
 * fetches the device's authentication capability, checks the caller's login type, user, track and
 * GUI settings against it, builds an sLogin parameter set, and hands it to MiddleServerLogin or
 * OpenAPILogin. Parameter problems are raised as SoapException inside the method and turned back
 * into their codes by its final handler.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

using DRADEVIO.OpenApiSDKv3.Outer;
using DRADEVIO.OpenApiSDKv3.Outer.Struct;
using DRADEVIO.OpenApiSDKv3.Inner.Data;
using DRADEVIO.OpenApiSDKv3.Inner.Services;


namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface
{
	/// <summary>
	/// Login の概要;
	/// </summary>
	public class Login
	{
		/// <summary>
		/// Lifetime passed as the login TimeOut, by the admin login and by the mode-checked
		/// login.
		/// </summary>
		protected readonly short	sAUTHKEY_LIFETIME = 60;

		/// <summary>
		/// Set by the admin Execute from the login reply; m_Response is also overwritten by
		/// GetAuthCapability with the capability reply.
		/// </summary>
		public string m_Response;
		public string m_AuthKey;
		public long m_AuthNo;

		/// <summary>
		/// Administrator login: sends the escaped password with a lifetime of 60. On an
		/// acknowledged reply it stores the auth key and number here and in objInnerBase. Returns
		/// SOAPERR_AUTHILLEGALPASSWORD when the fault detail names that error, SOAPERR_ERROR for
		/// other faults or for an acknowledged reply without a key, and SOAPERR_NOTRANSMIT when an
		/// exception is thrown.
		/// </summary>
		public int Execute(ref SoapInnerBase objInnerBase, string sAdminPassword)
		{
			string sSoapResponse;
			// SecurityElement.Escape replaces XML special characters so the password cannot break
			// the request markup.
			string sSoapRequest = String.Format(@"<AppReqLogin><OperatorInfo><UserType>Admin</UserType><Password>{0}</Password></OperatorInfo><TimeOut>{1}</TimeOut></AppReqLogin>", System.Security.SecurityElement.Escape(sAdminPassword), sAUTHKEY_LIFETIME);
			const int iJOB_NO_KEEP = 0;
			const int iAUTH_NO_KEEP = 0;
			SoapInnerBase.xmllog("Login Request", sSoapRequest);
			try
			{
				// Cleared before sending so that a failed or thrown attempt leaves no earlier key
				// in the shared object.
				objInnerBase.m_AuthKey = "";
				sSoapResponse = objInnerBase.m_Req.Request( "AppReqLogin", iJOB_NO_KEEP, iAUTH_NO_KEEP, sSoapRequest );
				m_Response = sSoapResponse;
				SoapInnerBase.xmllog("Login Response", sSoapResponse);
				if (CMessageUtility.IsAck(sSoapResponse,objInnerBase.m_MessageNamespace))
				{
					m_AuthKey = CMessageUtility.ExtractAuthKey(m_Response, objInnerBase.m_MessageNamespace);
					m_AuthNo = 0;
					// TryParse leaves m_AuthNo at 0 when the AuthNo text is not a number; an empty
					// string, for example, yields 0.
					Int64.TryParse(CMessageUtility.GetResponseNode(m_Response, objInnerBase.m_MessageNamespace, "/AuthNo"), out m_AuthNo);
					objInnerBase.m_AuthKey = m_AuthKey;
					objInnerBase.m_AuthNo = m_AuthNo;
				}
				else
				{
					//Acknowledgeが返らなかった場合
					SoapInnerBase.log("Login", false);
					objInnerBase.m_Fault = CMessageUtility.GetFault(sSoapResponse, objInnerBase.m_MessageNamespace);

					// The fault is stored on objInnerBase before GetOpenApiError is called, and
					// the error detail is read from objInnerBase afterwards.
					objInnerBase.GetOpenApiError();

					if (objInnerBase.LastOapError_ErrorDetails == "AuthIllegalPassword")
						return (int)CompletionCode.SOAPERR_AUTHILLEGALPASSWORD;
					return (int)CompletionCode.SOAPERR_ERROR;
				}

				// An acknowledged reply without a key still counts as a failure, even though the
				// empty key has already been copied into objInnerBase.
				if (m_AuthKey == null || m_AuthKey == "")
				{
					SoapInnerBase.log("Login", false);
					return (int)CompletionCode.SOAPERR_ERROR;
				}

				SoapInnerBase.log("Login", true);
				return (int)CompletionCode.SOAPERR_SUCCESS;
			}
			catch(Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
				return (int)CompletionCode.SOAPERR_NOTRANSMIT;
			}
			finally
			{
			}
		}




		/// <summary>
		/// Full login. Returns the code of the chosen login call when one is made, or a
		/// SoapException code for a rejected parameter combination. Returns SOAPERR_SUCCESS when no
		/// direct login is made, for example when LoginType is NotSpecify and the GUI is in use.
		/// Exceptions other than SoapException are printed and rethrown.
		/// </summary>
		public int Execute(SoapInnerBase objInnerBase,
							cLoginInf InputData,
							ref cLoginOPData OutputData)
		{
			bool	bcheckOpenAPI = false;			// OpenAPILoginチェックフラグ
			bool	bcheckMiddleServer = false;		// MiddleServerLoginチェックフラグ

			bool	bDoOpenAPI = false;				// OpenAPILogin実行フラグ
			bool	bDoMiddleServer = false;		// MiddleServerLogin実行フラグ
			// Collects the request fields; its Enable flags decide which optional elements
			// OpenAPILogin writes.
			sLogin	param = new sLogin();

			param.Timeout = sAUTHKEY_LIFETIME;		// OpenAPILoginは引数を設定

			try{
				//*******************************************************************
				//入力パラメータチェック処理
				//*******************************************************************

				//認証設定情報を所得
				cGetAuthCapabilityOPData	inputdata = new cGetAuthCapabilityOPData();
				// Any failure, including a transmission failure, becomes SOAPERR_GETAUTHSETTING
				// through the SoapException handler at the end of the method.
				if( (int)CompletionCode.SOAPERR_SUCCESS != GetAuthCapability( objInnerBase, ref inputdata ) ) {
					// 認証設定情報が不正
					throw new SoapException(SoapException.ErrorCode.SOAPERR_GETAUTHSETTING, null);
				}


				// The settings and inputs are compared through ToString, so each check relies on
				// the enum member names, such as "None", "NotUse" or "MiddleServer".
				long tmpUserTypeFilter = 0;

				//********************************
				// User認証チェック
				// if(LoginAuthInf.UserEnable)
				//********************************
				if( InputData.LoginAuthInf.UserEnable ) {
					//UserType
					param.UserType = (EnumUserType)TypeDescriptor.GetConverter(typeof(EnumUserType)).ConvertFrom(InputData.LoginAuthInf.User.UserType.ToString());

					// The user type is converted by member name, so an input name with no
					// EnumUserType match throws and leaves through the general handler. A Track
					// user type is rejected as a parameter error.
					if( param.UserType == EnumUserType.Track ) {
						// error
						System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    (cLoginInf.LoginAuthInf.User.UserType)");
						throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
					}

					//UserName
					if (param.UserType == EnumUserType.User){
						// Only the User type carries a name; other types leave param.UserName at
						// its default.
						param.UserName		= InputData.LoginAuthInf.User.UserName;
					}
					//Password
					param.Password	= InputData.LoginAuthInf.User.Password;

				}

				//Serverチェック
				// if(LoginAuthInf.User.SeverNameEnable) 
				if( InputData.LoginAuthInf.User.ServerName != null ){
 					//ServerNameEnable
					param.DirectServerName		= InputData.LoginAuthInf.User.ServerName;
					// ServerName is read even when UserEnable is false; an empty name keeps the
					// direct-server element out of the request.
					if( param.DirectServerName.Length > 0 )	param.DirectServerNameEnable  = true;
				}
				//Server Index
				param.ServerIndex   = InputData.LoginAuthInf.User.ServerIndex;
				// An index of 0 or below is treated as not given.
				if(param.ServerIndex > 0) param.ServerIndexEnable = true;

				//Track認証チェック
				if( InputData.LoginAuthInf.TrackEnable ) {
					// Track name and password are copied only when TrackEnable is set; otherwise
					// they keep their defaults, even if the track flags are enabled later.
					param.TrackName = InputData.LoginAuthInf.Track.Name;
					param.TrackPassword = InputData.LoginAuthInf.Track.Password;
				}

				//********************************
				// GUI情報チェック
				// if(CommonGUIFlg.UsingCommonGui)
				//********************************

				//[4-3-3]LoginタイプチェックステップS03
				if( InputData.LoginType.ToString() == "NotSpecify"  &&  InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse"){
					// NotSpecify with the GUI unused is rejected before any filter work; the
					// NotSpecify branch below repeats the same check.
					System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    <Combination Missmatch:LoginType/UseGui>");
					throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
				}

				//[4-3-4]GUI使用設定チェック
				if(InputData.CommonGUIFlg.UsingCommonGui.ToString() != "NotUse"){

					// Builds the GUI user-type filter from the requested bits, keeping Public and
					// BoxAdmin only when the device reports them. Example: a request of
					// Public|Admin on a device without Public yields only Admin.
					if( inputdata.AuthCapability.Public ) {
						if( (Convert.ToUInt32(InputData.CommonGUIFlg.UserTypeFilter)&(uint)CommonGUI_UserType.Public)==(uint)CommonGUI_UserType.Public ){	//パブリック
							tmpUserTypeFilter = (long)CommonGUI_UserType.Public;
						}
					}
					if( inputdata.AuthCapability.BoxAdmin ) {
						if( (Convert.ToUInt32(InputData.CommonGUIFlg.UserTypeFilter)&(uint)CommonGUI_UserType.BoxAdmin)==(uint)CommonGUI_UserType.BoxAdmin ){	//ボックス管理者
							tmpUserTypeFilter |= (long)CommonGUI_UserType.BoxAdmin;
						}
					}
					// The admin bit is kept without any device check.
					if( (Convert.ToUInt32(InputData.CommonGUIFlg.UserTypeFilter)&(uint)CommonGUI_UserType.Admin)==(uint)CommonGUI_UserType.Admin ){			//管理者
						tmpUserTypeFilter |= (long)CommonGUI_UserType.Admin;
					}
					//トラック認証
					if( (inputdata.AuthCapability.AuthType.ToString() == "None" )&& (inputdata.AuthCapability.TrackType.ToString() != "None" ) && (InputData.LoginType.ToString() != "Auth" )) {
						// None is added when the device has no user authentication but does have
						// track authentication, unless the login type is Auth.
						tmpUserTypeFilter |= (long)CommonGUI_UserType.None;		
					}

					// The smart-card bit is added after this test, so a filter holding only that
					// bit is still rejected.
					if( tmpUserTypeFilter == 0 ) {
						// error
						System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    <cLoginInf.CommonGUIFlg.UserTypeFilter>");
						throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
					}

					//スマートカード挿抜
					if( InputData.CommonGUIFlg.ShowSaveCheck ) {
						tmpUserTypeFilter |= (long)CommonGUI_UserType.Show_Rem_Sw;
					}
				}

				//********************************
				// 認証タイプ情報チェック
				//********************************
				// [4-3-5]ログインタイプチェックステップS04
				// (1)すべて（端末画面とアプリケーション側と）
				if( InputData.LoginType.ToString() == "All" ){
					// All needs both checks. It is rejected as needless when no user is given and
					// the device requires neither user nor track authentication.
					bcheckOpenAPI = true;
					if( ! InputData.LoginAuthInf.UserEnable
							&& inputdata.AuthCapability.AuthType.ToString() == "None" 
							&& inputdata.AuthCapability.TrackType.ToString() == "None" ){
						throw new SoapException(SoapException.ErrorCode.SOAPERR_NONEEDAUTH, null);
					}
					bcheckMiddleServer = true;

				} else if( InputData.LoginType.ToString() == "Auth" ) {
					//(2)認証のみ
					bcheckOpenAPI = true;

				} else if( InputData.LoginType.ToString() == "Track") {
					//(3)トラック認証のみ
					if( inputdata.AuthCapability.TrackType.ToString() == "None") {
						// A track-only login is refused on a device with no track authentication.
						throw new SoapException(SoapException.ErrorCode.SOAPERR_NONEEDTRCK, null);
					}

					bcheckMiddleServer = true;

				} else if( InputData.LoginType.ToString() == "NotSpecify") {
					//(4)指定なし
					if( InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse") {	
						throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
					}
					// NotSpecify always checks the user side, and checks the track side only if
					// the device has track authentication.
					bcheckOpenAPI = true;
					if( inputdata.AuthCapability.TrackType.ToString() != "None") {
						bcheckMiddleServer = true;
					}
				} else {
					//error
					System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    <Combination Missmatch:LoginType/UseGui>");
					// Any other LoginType name ends here.
					throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
				}

				// [4-3-6]プロキシ認証パラメータステップS05
				if(bcheckOpenAPI){
					// Without user data and without the GUI, no credentials can be supplied. The
					// error is NONEEDAUTH when the device needs no authentication, otherwise PARA.
					if( ! InputData.LoginAuthInf.UserEnable
							&& InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse"){
						if(inputdata.AuthCapability.AuthType.ToString() == "None"){
							throw new SoapException(SoapException.ErrorCode.SOAPERR_NONEEDAUTH, null);
						}
						//error
						System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    <Combination Missmatch:EnabelUser/NotUseGui>");
						throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
					}


					if( InputData.LoginAuthInf.UserEnable ) {
						if(param.UserType.ToString() == "User"){
							// A named user on a device without user authentication is refused,
							// except under NotSpecify.
							if ((InputData.LoginType.ToString() != "NotSpecify") && (inputdata.AuthCapability.AuthType.ToString() == "None" )) {
								throw new SoapException(SoapException.ErrorCode.SOAPERR_NONEEDAUTH, null);
							}
						}
						// Refuses a second login of the same named user when the login info kept
						// under m_iRootObjHash matches this type and name and GetIsLogin is true.
						if (objInnerBase.loginInfo.GetLoginUserType(objInnerBase.m_iRootObjHash).CompareTo(param.UserType.ToString()) == 0 
							&& objInnerBase.loginInfo.GetLoginUserName(objInnerBase.m_iRootObjHash).CompareTo(param.UserName) == 0
							&& param.UserType.ToString() == "User" && objInnerBase.loginInfo.GetIsLogin(objInnerBase.m_iRootObjHash))
						{
							throw new SoapException(SoapException.ErrorCode.SOAPERR_LOGIN, null);
						}
						if(param.UserType.ToString() == "Public"){
							// Public and BoxAdmin are refused when the device does not allow them,
							// unless the GUI is used.
							if((!inputdata.AuthCapability.Public) && (InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse") ){
								//error
								System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    <Combination Missmatch:Not Permit PublicUser>");
								throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
							}
						}
						if(param.UserType.ToString() == "BoxAdmin"){
							if((!inputdata.AuthCapability.BoxAdmin) && (InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse") ){
								//error
								System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    <Combination Missmatch:Not Permit BoxAdmin>");
								throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
							}
						}
					}
					// All also requires track authentication on the device; the case where neither
					// side is needed and no user is given was already reported as NONEEDAUTH
					// above.
					if( InputData.LoginType.ToString() == "All") {
						if( inputdata.AuthCapability.TrackType.ToString() == "None" ) {
							throw new SoapException(SoapException.ErrorCode.SOAPERR_NONEEDTRCK, null);
						}
					}
				}

				// [4-3-7]ミドルサーバパラメータステップS06
				if(bcheckMiddleServer){
					// Track data may be missing only under NotSpecify or when the GUI is used.
					if( ! InputData.LoginAuthInf.TrackEnable
						&& InputData.LoginType.ToString() != "NotSpecify"
						&& InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse"){
						//error
						System.Diagnostics.Debug.Print("    [ERR_PARA](Login)    <Combination Missmatch:Need TrackInfo>");
						throw new SoapException(SoapException.ErrorCode.SOAPERR_PARA, null);
					}
				}

//*******************************************************************
// 認証パラメーター生成
//*******************************************************************

				// 出力; OutputData UserGUICloseCode
				// 出力; OutputData TrackGUICloseCode
				// それぞれ設定値を代入し、また、パラメーターを生成
				if(bcheckOpenAPI){
					//出力;設定値
					if(InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse"){
						// The close code is reset only when the GUI is not used.
						OutputData.UserGUICloseCode = default(eComGUICloseCode);
					}
					//パラメータ生成;設定値
					param.UserTypeEnable = true;

				}
				// Like UserTypeEnable above, these flags make OpenAPILogin write TrackName and
				// TrackPassword elements, using whatever values param holds.
				if(bcheckMiddleServer){
					//出力;設定値
					OutputData.TrackGUICloseCode = default(eComGUICloseCode);
					//パラメータ生成;設定値
					param.TrackPasswordEnable = true;
					param.TrackNameEnable = true;
				}
				// Language is converted by member name; an unmatched name throws and is rethrown
				// by the general handler.
				param.Language = (EnumComPanelLanguage)TypeDescriptor.GetConverter(typeof(EnumComPanelLanguage)).ConvertFrom(InputData.Language.ToString());
				// Custom settings are copied only when the device authenticates through a middle
				// server.
				if(inputdata.AuthCapability.AuthType.ToString() == "MiddleServer") {
					param.CustomSetting.Id = InputData.CustomSetting.Id; 

					param.CustomSetting.ValueListList.ArraySize 
						= InputData.CustomSetting.ValueListList.ArraySize;

					// Copies each value list element by element, with the input's ArraySize counts
					// fixing the lengths. For example, a list ArraySize of 2 copies lists 0 and 1,
					// and a list whose ArraySize is 3 gets a new three-string Value array. Input
					// arrays shorter than these counts throw.
					if(param.CustomSetting.ValueListList.ArraySize > 0){
						param.CustomSetting.ValueListList.ValueList 
							= new cControlValueList[param.CustomSetting.ValueListList.ArraySize];

						for(int i = 0; i < param.CustomSetting.ValueListList.ArraySize; i++){
							param.CustomSetting.ValueListList.ValueList[i].Id 
								= InputData.CustomSetting.ValueListList.ValueList[i].Id;
							param.CustomSetting.ValueListList.ValueList[i].ArraySize 
								= InputData.CustomSetting.ValueListList.ValueList[i].ArraySize;
							param.CustomSetting.ValueListList.ValueList[i].Value 
								= new string[param.CustomSetting.ValueListList.ValueList[i].ArraySize];

							for(int j = 0; j < param.CustomSetting.ValueListList.ValueList[i].ArraySize; j++){
								param.CustomSetting.ValueListList.ValueList[i].Value[j] 
									= InputData.CustomSetting.ValueListList.ValueList[i].Value[j];
							}
						}
					}
				}

//***********************************************************************************
// 認証
//***********************************************************************************
				sLoginOPData loginOPData = new sLoginOPData();

				//認証メソッド選択
				if( InputData.LoginType.ToString() != "NotSpecify" ) {
					// A direct login runs only for a specified LoginType and only when a checked
					// side has its input enabled; otherwise control falls through to the GUI
					// preparation below.
					if((InputData.LoginAuthInf.UserEnable && bcheckOpenAPI)
						|| (InputData.LoginAuthInf.TrackEnable && bcheckMiddleServer)){		//OpenAPI認証

						try {
							int iResult;
							// Middle-server login is chosen only for device AuthType MiddleServer
							// with a User type; every other case goes through OpenAPILogin.
							if (IsMiddleServerAuth(inputdata.AuthCapability.AuthType, param.UserType) )
							{
								MiddleServerLogin	objMiddleServer = new MiddleServerLogin();

								iResult = objMiddleServer.Execute(objInnerBase, param);

								loginOPData.AuthKey = objMiddleServer.m_AuthKey;
								loginOPData.AuthNo = objMiddleServer.m_AuthNo;

								// 出力; OutputData AuthNo
								OutputData.AuthNo = loginOPData.AuthNo;
							}
							else
							{
								OpenAPILogin		objOpenAPI = new OpenAPILogin();

								iResult = objOpenAPI.Execute( objInnerBase, param );

								loginOPData.AuthKey = objOpenAPI.m_AuthKey;
								loginOPData.AuthNo = objOpenAPI.m_AuthNo;

								// 出力; OutputData AuthNo
								OutputData.AuthNo = loginOPData.AuthNo;
							}
							bDoOpenAPI = true;
							bDoMiddleServer = true;
							// A non-success code from the login call is returned as is; only
							// exceptions reach the handler below.
							return iResult;

						} catch (Exception e) {
							
							// A SoapException whose message is Connection Timeout is rethrown, and
							// the outer SoapException handler returns its own code. Other failures
							// become SOAPERR_PROXY when the GUI is not used. When the GUI is used,
							// the flags stay false and the method continues.
							if (typeof(SoapException).FullName == (e.GetType()).FullName && "Connection Timeout" == e.Message) { throw; }
							if(InputData.CommonGUIFlg.UsingCommonGui.ToString() == "NotUse"){
								//認証acknowledge返却なくプロキシ認証エラー
								throw new SoapException(SoapException.ErrorCode.SOAPERR_PROXY, null);
							} else {
								bDoOpenAPI = false;
								bDoMiddleServer = false;
							}
						}
					}
				}

				CommonGUI_UserType	paramTrack_UserType;
				long	paramTrack_DeptDispType;
				paramTrack_UserType = default(CommonGUI_UserType);

				// Maps the login user type onto the GUI user-type values when the user side was
				// checked but not logged in directly; Track and unmatched types keep the default.
				if(!bDoOpenAPI && bcheckOpenAPI)
				{

					if(param.UserType == EnumUserType.User) {
						paramTrack_UserType = CommonGUI_UserType.Registereduser;
					} else if(param.UserType == EnumUserType.Public) {
						paramTrack_UserType = CommonGUI_UserType.Public;
					} else if(param.UserType == EnumUserType.Admin) {
						paramTrack_UserType = CommonGUI_UserType.Admin;
					} else if(param.UserType == EnumUserType.BoxAdmin) {
						paramTrack_UserType = CommonGUI_UserType.BoxAdmin;
					}
				}

				//トラック認証実行
				paramTrack_DeptDispType = 0;
				// Password-only track authentication shows just the password and clears the track
				// name; any other track type shows all fields.
				if(!bDoMiddleServer && bcheckMiddleServer){
					//トラック認証時の状態
					if(inputdata.AuthCapability.TrackType.ToString() == "Password") {
						paramTrack_DeptDispType = (long)CommonGUI_DeptDispType.PasswordOnly;
						param.TrackName = ""; 
					} else {
						paramTrack_DeptDispType = (long)CommonGUI_DeptDispType.All;
					}
					//スマートカード挿抜
					if(InputData.CommonGUIFlg.ShowSaveCheck){
						// Show_Rem_Sw is the smart-card flag in the GUI track flags, as it is in the
						// user filter above.
						paramTrack_DeptDispType |= (long)CommonGUI_DeptDispType.Show_Rem_Sw;
					}
				}

			}
			catch (SoapException ex) {
				//エラーメッセージを出力する
				return(ex.Code);
			}
			catch (Exception ex) {
				System.Diagnostics.Debug.Print(ex.StackTrace);
				throw;
			}
			// Reached after the GUI preparation, either when no direct login was made or when the
			// GUI is in use after a failed one.
			return((int) CompletionCode.SOAPERR_SUCCESS);
		}

		/// <summary>
		/// 認証設定を取得する
		/// </summary>
		/// <param name="objInnerBase"></param>
		/// <returns></returns>
		private int GetAuthCapability(SoapInnerBase objInnerBase, ref cGetAuthCapabilityOPData OutData)
		{
			string sSoapRequest;
			string sSoapResponse;

			// Capability request with an empty body; job and auth numbers are passed as 0, as in
			// the login requests.
			sSoapRequest = @"<AppReqGetAuthCapability></AppReqGetAuthCapability>";
			//ジョブ識別番号
			const int iJOB_NO_KEEP = 0;
			const int iAUTH_NO_KEEP = 0;
			SoapInnerBase.xmllog("AppReqGetAuthCapability Request", sSoapRequest);
			
			try{

				sSoapResponse = objInnerBase.m_Req.Request( "AppReqGetAuthCapability", iJOB_NO_KEEP, iAUTH_NO_KEEP, sSoapRequest );
				// Overwrites m_Response with the capability reply.
				m_Response = sSoapResponse;

				SoapInnerBase.xmllog("AppReqGetAuthCapability Response", sSoapResponse);
				// A reply that is not acknowledged and a reply that fails to parse both give
				// SOAPERR_GETAUTHSETTING; an exception from the request gives SOAPERR_NOTRANSMIT.
				if( CMessageUtility.IsAck(sSoapResponse, objInnerBase.m_MessageNamespace) ) {
					//情報抽出
					//<cGetAuthCapabilityOPData>
					if( !GetResponseToObject( sSoapResponse, objInnerBase.m_MessageNamespace, ref OutData ) ) {
						SoapInnerBase.log("Get_AuthCapability", false);
						return((int)CompletionCode.SOAPERR_GETAUTHSETTING);
					}
						
					SoapInnerBase.log("Get_AuthCapability", true);
				} else {
					//Acknowledgeが返らなかった場合
					SoapInnerBase.log("Get_AuthCapability", false);
					return((int)CompletionCode.SOAPERR_GETAUTHSETTING);
				}
				return ((int)CompletionCode.SOAPERR_SUCCESS);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
				return((int) CompletionCode.SOAPERR_NOTRANSMIT);
			}
			finally
			{
			}
		}


        /// <summary>
        /// Parses the capability reply into OutData and returns false on any exception, leaving the
        /// fields filled up to that point.
        /// </summary>
        private bool GetResponseToObject( string xmlMessage, string MessageNamespace, ref cGetAuthCapabilityOPData OutData )
        {
            XmlDocument xmlDoc   = new XmlDocument();
            // With no resolver set, loading the reply fetches no external DTDs or entities.
            xmlDoc.XmlResolver = null;

            //xmlMessage の解析
            try 
            {
                xmlDoc.LoadXml(xmlMessage);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                // Registers the message namespace under the prefix m; nsmgr is then passed to each
                // CMessageUtility lookup.
                nsmgr.AddNamespace("m", MessageNamespace);

                OutData.AuthCapability.EntryEnable	= CMessageUtility.GetNodeBool(xmlDoc, nsmgr, "/EntryEnable");
                OutData.AuthCapability.MaxEntry		= CMessageUtility.GetNodeLong(xmlDoc, nsmgr, "/MaxEntry");
                OutData.AuthCapability.MaxAuth		= CMessageUtility.GetNodeLong(xmlDoc, nsmgr, "/MaxAuth");
                OutData.AuthCapability.MaxTrack		= CMessageUtility.GetNodeLong(xmlDoc, nsmgr, "/MaxTrack");

                OutData.AuthCapability.AuthType		= CEnumConverter.StrToComAuthType	(CMessageUtility.GetNodeStr(xmlDoc, nsmgr, "/AuthType"));
                OutData.AuthCapability.TrackType	= CEnumConverter.StrToComAuthTrackType(CMessageUtility.GetNodeStr(xmlDoc, nsmgr, "/TrackType"));

                OutData.AuthCapability.Public			= CMessageUtility.GetNodeBool(xmlDoc, nsmgr, "/Public");
                OutData.AuthCapability.BoxAdmin			= CMessageUtility.GetNodeBool(xmlDoc, nsmgr, "/BoxAdmin");
                OutData.AuthCapability.MiddleServerRenewalFlag = CMessageUtility.GetNodeLong(xmlDoc, nsmgr, "/MiddleServerRenewalFlag");

                OutData.AuthCapability.AuthenticationServerInfoList.ArraySize 
					= CMessageUtility.GetNodeShort(xmlDoc, nsmgr, "/AuthenticationServerInfoList/ArraySize");

                // The array length comes from the ArraySize node. If the reply holds more
                // AuthenticationServerInfo nodes, for example ArraySize 1 with two nodes, the
                // write at index 1 throws and the method returns false.
                OutData.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo 
					= new cAuthenticationServerInfo[OutData.AuthCapability.AuthenticationServerInfoList.ArraySize];

                XmlNodeList nodes = xmlDoc.SelectNodes("//AuthenticationServerInfoList/AuthenticationServerInfo", nsmgr);
                int iNum = 0;
                foreach (XmlNode node in nodes) 
				{
					//Data Write部
					OutData.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo[iNum].Index
						= CMessageUtility.GetNodesShort(node, nsmgr, "/Index", iNum);

                    OutData.AuthCapability.AuthenticationServerInfoList.AuthenticationServerInfo[iNum].ServerName
						= CMessageUtility.GetNodesStr(node, nsmgr, "/ServerName", iNum);

                    ++iNum;
                }
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return false;
            }
            return true;
        }

		//MiddleServerLoginメソッドチェック
		private bool IsMiddleServerAuth(object authType, object userType)
		{
			// Compares names, so any objects whose ToString gives MiddleServer and User qualify.
			return ( authType.ToString() == "MiddleServer" )
				&& ( userType.ToString() == "User" );
		}
	}
}
