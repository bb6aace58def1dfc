/*
 * Keeps one LoginInfoBase record per integer session key in a synchronized Hashtable and offers a
 * get and set method pair for each login field. Every constructor creates entry 0, and
 * GetLoginInfoObj returns entry 0 for any key that is not in the table. Every getter, setter and
 * DataClear finds its record through GetLoginInfoObj. Getters return the matching LoginInfoBase
 * default when no record is found or an exception occurs, and setters return false in those cases.
 * A key must be added with AddTable before its values are kept apart from entry 0.
 */
using System;
using System.Collections;

namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
    /// <summary>
    /// ログイン情報クラス
    /// </summary>
    [Serializable]
    public class LoginInfo
    {
        /// <summary>
        /// Maps boxed int session keys to LoginInfoBase records. Hashtable compares boxed keys by
        /// value, so AddTable(3) and GetLoginInfoObj(3) reach the same entry.
        /// </summary>
        private Hashtable loginInfoHshTbl = null;

        /// <summary>
        /// コンストラクタ 0個目のSessionKey用のLoginInfoBaseを
        /// 作成する
        /// </summary>
        /// <returns>なし</returns>
        public LoginInfo()
        {
            // Synchronized returns a wrapper that takes a lock for each single Add, Remove or
            // lookup, so those calls may come from several threads.
            loginInfoHshTbl = Hashtable.Synchronized(new Hashtable());
            // Key 0 is added here and nowhere else. AddTable skips 0, so once RemoveTable(0) has
            // run, entry 0 comes back only with a new LoginInfo.
            loginInfoHshTbl.Add(0, new LoginInfoBase());
        }

        /// <summary>
        /// コンストラクタ n個目以降のSessionKey用のLoginInfoBaseを
        /// 作成する(n != 0)
        /// </summary>
        /// <returns>なし</returns>
        public LoginInfo(int iKey) :
            this()
        {
            // this() has already created entry 0, so passing 0 here adds nothing. The bool from
            // AddTable is discarded.
            AddTable(iKey);
        }

        /// <summary>
        /// テーブルキー追加 
        /// n個目以降のSessionKey用のLoginInfoBaseを
        /// 作成する(n != 0)
        /// </summary>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool AddTable(int iKey)
        {
            try
            {
                // Key 0 is skipped because the constructor owns it, and an existing key is left as
                // it is so its stored values survive. Both cases still return true, so a true
                // result does not tell whether a record was created.
                if (loginInfoHshTbl.ContainsKey(iKey) == false && iKey != 0)
                {
                    // Each new key starts from a fresh LoginInfoBase, so it does not take on
                    // values already set in entry 0.
                    loginInfoHshTbl.Add(iKey, new LoginInfoBase());
                }

                return (true);
            }
            catch (Exception)
            {
                // False comes only from an exception thrown by the table, such as Add rejecting a
                // key that is already present.
                return (false);
            }
        }

        /// <summary>
        /// テーブルキー解除（指定キーの要素を消去する)
        /// </summary>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool RemoveTable(int iKey)
        {
            try
            {
                // Removing a key that is not there counts as success, so false comes only from an
                // exception thrown by the table.
                if (loginInfoHshTbl.ContainsKey(iKey) == false)
                {
                    return (true);
                }

                // Key 0 can be removed here as well. After that, GetLoginInfoObj returns null for
                // any key that was not added, so getters return the LoginInfoBase defaults and
                // setters return false for it.
                loginInfoHshTbl.Remove(iKey);
                return (true);
            }
            catch (Exception)
            {
                return (false);
            }
        }

        /// <summary>
        /// iKeyに対応したディクショナリ内LoginInfoBaseオブジェクトの取得　 呼出元で確認を取ること
        /// </summary>
        /// <returns>登録済みオブジェクト</returns>
        /// 
        public LoginInfoBase GetLoginInfoObj(int iKey)
        {
            LoginInfoBase lib;
            try
            {
                // A key that was not added resolves to entry 0 without any signal. For example, if
                // 7 was never added, SetLoginUserName(7, "x") writes into entry 0 and
                // GetLoginUserName(7) reads it back. Call AddTable first when a key must be kept
                // apart.
                if (loginInfoHshTbl.Contains(iKey) == false)
                {
                    // The Hashtable indexer returns null for a missing key, so if entry 0 was
                    // removed, lib becomes null here without an exception.
                    lib = (LoginInfoBase)loginInfoHshTbl[0];
                }
                else
                {
                    lib = (LoginInfoBase)loginInfoHshTbl[iKey];
                }
            }
            catch
            {
                // Any exception from the lookup becomes null, which every caller in this class
                // treats as no record.
                lib = null;
            }
            return lib;
        }

        /// <summary>
        /// 全データクリア
        /// </summary>
        /// <returns>なし</returns>
        /// 
        public void DataClear(int iKey)
        {
            try
            {
                // Clears the values inside the resolved record but keeps the key in the table. A
                // key that was not added clears entry 0's record instead.
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // Exceptions from LoginInfoBase.DataClear are swallowed below, so the caller
                    // gets no sign that clearing failed.
                    lib.DataClear();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// ログインユーザ種別<br/>
        ///     AUTH_USERTYPE_USR
        ///     AUTH_USERTYPE_MNT
        ///     AUTH_USERTYPE_XCD
        ///     AUTH_USERTYPE_XCD
        ///     AUTH_USERTYPE_MGR
        ///     AUTH_USERTYPE_SVC
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:空文字　</returns>
        /// 
        public string GetLoginUserType(int iKey)
        {
            /*登録Object確認*/
            try
            {
                // A registered record's own value is returned even when it equals the default, so
                // a caller cannot tell from the result alone whether the key had a record.
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.LoginUserType);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defUserType);
        }

        /// <summary>
        /// ログインユーザ種別<br/>
        ///     AUTH_USERTYPE_USR<br/>
        ///     AUTH_USERTYPE_MNT<br/>
        ///     AUTH_USERTYPE_XCD<br/>
        ///     AUTH_USERTYPE_XCD<br/>
        ///     AUTH_USERTYPE_MGR<br/>
        ///     AUTH_USERTYPE_SVC<br/>
        /// </summary>
        /// <param name="type"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetLoginUserType(int iKey, string type)
        {
            /*登録Object確認*/
            try
            {
                // Setters write into whatever record GetLoginInfoObj resolves. For a key that was
                // not added, this changes entry 0 and still returns true.
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // Nothing here checks the value against the user types listed in the summary.
                    lib.LoginUserType = type;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// ログインユーザ名　<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:空文字　</returns>
        /// 
        public string GetLoginUserName(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.LoginUserName);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defLoginUserName);
        }
        /// <summary>
        /// ログインユーザ名　<br/>
        /// </summary>
        /// <param name="name"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetLoginUserName(int iKey, string name)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // The name is handed to the record as passed. This method does no trimming or
                    // length check.
                    lib.LoginUserName = name;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// ログインユーザパスワード　<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:空文字　</returns>
        /// 
        public string GetLoginPassword(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.LoginPassword);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defLoginPassword);
        }

        /// <summary>
        /// ログインユーザパスワード　<br/>
        /// </summary>
        /// <param name="pass"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetLoginPassword(int iKey, string pass)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    lib.LoginPassword = pass;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// SDKログイン時認証番号　<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:既定値　</returns>
        /// 
        public long GetLoginAuthNo(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // The auth number travels as a long in both directions, so a value beyond the
                    // int range is kept unchanged through SetLoginAuthNo and GetLoginAuthNo.
                    return (lib.LoginAuthNo);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defLoginAuthNo);
        }

        /// <summary>
        /// SDKログイン時認証番号　<br/>
        /// </summary>
        /// <param name="authNo"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetLoginAuthNo(int iKey, long authNo)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    lib.LoginAuthNo = authNo;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// SDKログイン時トラックID　<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:既定値　</returns>
        /// 
        public int GetLoginTrackID(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // The track ID is an int, unlike the long auth number and the long auth user
                    // number.
                    return (lib.LoginTrackID);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defTrackID);
        }

        /// <summary>
        /// SDKログイン時トラックID　<br/>
        /// </summary>
        /// <param name="id"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetLoginTrackID(int iKey, int id)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    lib.LoginTrackID = id;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// SDKログイン時にログインを成功したかどうかの判定指標<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:既定値</returns>
        /// 
        public bool GetIsLogin(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // IsLogin and IsOpenAPILogin are separate flags in the same record. Setting
                    // one here does not change the other.
                    return (lib.IsLogin);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defSDKLogined);
        }

        /// <summary>
        /// SDKログイン時にログインを成功したかどうかの判定指標<br/>
        /// </summary>
        /// <param name="flag"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetIsLogin(int iKey, bool flag)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // Only this flag is changed. The other fields of the record keep their values
                    // until they are set or DataClear runs.
                    lib.IsLogin = flag;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// openapiログイン時autekey<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:空文字　</returns>
        /// 
        public string GetLoginAuthKey(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.LoginAuthKey);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defAuthKey);
        }

        /// <summary>
        /// openapiログイン時autekey<br/>
        /// </summary>
        /// <param name="authKey"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetLoginAuthKey(int iKey, string authKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // Each key's record holds its own auth key, so the key must be read back with
                    // the same iKey it was stored under.
                    lib.LoginAuthKey = authKey;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// openapiログイン時ユーザID　<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:既定値　</returns>
        /// 
        public long GetAuthUserNo(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.AuthUserNo);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defAuthUserNo);
        }

        /// <summary>
        /// openapiログイン時ユーザID　<br/>
        /// </summary>
        /// <param name="authUserNo"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetAuthUserNo(int iKey, long authUserNo)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // AuthUserNo is stored apart from LoginAuthNo, and each keeps its own default
                    // in LoginInfoBase.
                    lib.AuthUserNo = authUserNo;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// openapiログイン判定　OpenApiとして認証ができているかどうかの判定指標<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:既定値　</returns>
        /// 
        public bool GetIsOpenAPILogin(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.IsOpenAPILogin);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defAuthenticated);
        }

        /// <summary>
        /// openapiログイン判定　OpenApiとして認証ができているかどうかの判定指標<br/>
        /// </summary>
        /// <param name="flag"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetIsOpenAPILogin(int iKey, bool flag)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    lib.IsOpenAPILogin = flag;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// イベント登録判定<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:既定値　</returns>
        /// 
        public bool GetEventReserved(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // Only a flag is stored here. Nothing in this class registers or removes an
                    // event when the flag changes.
                    return (lib.EventReserved);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defEventReserved);
        }

        /// <summary>
        /// イベント登録判定<br/>
        /// </summary>
        /// <param name="flag"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetEventReserved(int iKey, bool flag)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    lib.EventReserved = flag;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// Uri変換主キー取得<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:空文字　</returns>
        /// 
        public string GetResUri(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.resUri);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defResUri);
        }

        /// <summary>
        /// Uri変換主キー設定　
        /// </summary>
        /// <param name="strUri"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetResUri(int iKey, string strUri)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // The URI text is stored as given. This method does not check or convert it.
                    lib.resUri = strUri;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }

        /// <summary>
        /// 機能許可リスト取得<br/>
        /// </summary>
        /// <returns>データ有の場合:データ内容　無の場合:既定値　</returns>
        /// 
        public ArrayList GetAnsResList(int iKey)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    return (lib.ansResList);
                }
            }
            catch (Exception)
            { }
            return (LoginInfoBase.defAnsResList);
        }

        /// <summary>
        /// 機能許可リスト設定
        /// </summary>
        /// <param name="arrayAnsRes"></param>
        /// <returns>正常：true, 異常：false</returns>
        /// 
        public bool SetAnsResList(int iKey, ArrayList arrayAnsRes)
        {
            /*登録Object確認*/
            try
            {
                LoginInfoBase lib = GetLoginInfoObj(iKey);
                if (null != lib)
                {
                    // This method does not check arrayAnsRes, so a null list is passed on to the
                    // record's setter unchanged.
                    lib.ansResList = arrayAnsRes;
                    return (true);
                }
            }
            catch (Exception)
            { }
            return (false);
        }
    }

}
