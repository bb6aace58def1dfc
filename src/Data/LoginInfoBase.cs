/*
 * Holds one login session's state: user type, name, password, auth method number, track ID, auth
 * key, authenticated user number, two logged-in flags, an event-reservation flag, a response URI
 * and a list of MobileAnswer targets. The static readonly def* values give the starting value of
 * every field. The constructor copies all of them in, and DataClear copies back only the login and
 * authentication ones. The properties read and write the protected fields directly with no checks,
 * so any value, null included, is stored as given.
 */
using System;
using System.Collections;

namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
    [Serializable]
    public class LoginInfoBase
    {
        #region フィールド
        /// <summary>
        /// The def* values are read by both the constructor and DataClear, so changing one here
        /// changes the initial state and the cleared state together.
        /// </summary>
        public static readonly string defUserType = "";								// ログイン時のユーザの種類
        public static readonly string defLoginUserName = "";                        // ログイン時のユーザ名
        public static readonly string defLoginPassword = "";			            // ログイン時のパスワード
        public static readonly long defLoginAuthNo = 0;				                // ログインした時の認証方法
        public static readonly int defTrackID = 0;									// ログイン時の動作番号
        public static readonly string defAuthKey = "";						        // ログインしたときの認証キー
        public static readonly long defAuthUserNo = 0;								// 認証済みのユーザＩＤ
        public static readonly bool defAuthenticated = false;						// OpenAPI用認証機能において認証済みか？
        public static readonly bool defSDKLogined = false;							// ログインしているかのフラグ
        public static readonly bool defEventReserved = false;						// イベント利用予約を行っているか
        public static readonly string defResUri = "";								// Response通知先
        /// <summary>
        /// The starting contents of each instance's own MobileAnswer list; it is copied, not
        /// shared.
        /// </summary>
        public static readonly ArrayList defAnsResList = new ArrayList();			// MobileAnswer通知先
        #endregion

        #region データ格納部

        // ログイン時のユーザの種類
        protected string strLoginUserType;
        // ログイン時のユーザ名
        protected string strLoginUserName;
        // ログイン時のパスワード
        protected string strLoginPassword;
        // ログインした時の認証方法
        protected long lLoginAuthNo;
        // ログイン時の動作番号
        protected int iTrackID;
        // ログインしたときの認証キー（OpenAPI認証を行う時、ユーザ名：パスワードの暗号化キー）
        protected string strAuthKey;
        // 認証済みのユーザＩＤ
        protected long lAuthUserNo;
        // ログインしているかのフラグ
        protected bool bLogin;
        // イベント利用予約を行っているか
        protected bool bEventReserved;
        // Response通知先
        protected string strResUri;
        // MobileAnswer通知先
        protected ArrayList arrayAnsRes;
        // OpenAPI 用認証機能において認証済みか？
        protected bool blAuthenticated;

        /// <summary>
        /// After construction IsLogin and IsOpenAPILogin are false, every string is empty and every
        /// number is zero.
        /// </summary>
        public LoginInfoBase()
        {
            strLoginUserType = defUserType;
            strLoginUserName = defLoginUserName;
            strLoginPassword = defLoginPassword;
            bLogin = defSDKLogined;
            lLoginAuthNo = defLoginAuthNo;
            iTrackID = defTrackID;
            strAuthKey = defAuthKey;
            lAuthUserNo = defAuthUserNo;
            blAuthenticated = defAuthenticated;
            bEventReserved = defEventReserved;
            strResUri = defResUri;
            // Each instance gets its own list, so one session's targets stay out of the others.
            arrayAnsRes = new ArrayList(defAnsResList);
        }
        #endregion

        /// <summary>
        /// Resets nine fields to their defaults. EventReserved, resUri and ansResList keep their
        /// current values, so a cleared session still carries its event reservation and
        /// notification targets.
        /// </summary>
        public void DataClear()
        {
            strLoginUserType = defUserType;
            strLoginUserName = defLoginUserName;
            strLoginPassword = defLoginPassword;
            bLogin = defSDKLogined;
            lLoginAuthNo = defLoginAuthNo;
            iTrackID = defTrackID;
            strAuthKey = defAuthKey;
            lAuthUserNo = defAuthUserNo;
            blAuthenticated = defAuthenticated;
        }

        #region プロパティ

        /// <summary>
        /// ログイン時のユーザの種類
        /// </summary>
        public string LoginUserType
        {
            get { return strLoginUserType; }
            set { strLoginUserType = value; }
        }

        /// <summary>
        /// ログイン時のユーザ名
        /// </summary>
        public string LoginUserName
        {
            get { return strLoginUserName; }
            set { strLoginUserName = value; }
        }

        /// <summary>
        /// ログイン時のパスワード
        /// </summary>
        public string LoginPassword
        {
            get { return strLoginPassword; }
            set { strLoginPassword = value; }
        }

        /// <summary>
        /// ログインした時の認証方法
        /// </summary>
        public long LoginAuthNo
        {
            get { return lLoginAuthNo; }
            set { lLoginAuthNo = value; }
        }

        /// <summary>
        /// ログイン時の動作番号
        /// </summary>
        public int LoginTrackID
        {
            get { return iTrackID; }
            set { iTrackID = value; }
        }


        /// <summary>
        /// ログインしているかのフラグ
        /// </summary>
        public bool IsLogin
        {
            // IsLogin and IsOpenAPILogin are separate flags; setting one leaves the other
            // unchanged, and only DataClear resets both together.
            get { return bLogin; }
            set { bLogin = value; }
        }

        /// <summary>
        /// ログインしたときのAuthKey（OpenAPI認証だとユーザ名 ： パスワード、外部認証だと認証キー）
        /// </summary>
        public string LoginAuthKey
        {
            // Whatever string is set here, null included, is returned unchanged until DataClear
            // puts back the empty default.
            get { return strAuthKey; }
            set { strAuthKey = value; }
        }

        /// <summary>
        /// 認証済みのユーザＩＤ
        /// </summary>
        public long AuthUserNo
        {
            get { return lAuthUserNo; }
            set { lAuthUserNo = value; }
        }

        /// <summary>
        /// OpenAPI 用認証機能において認証済みか？
        /// </summary>
        public bool IsOpenAPILogin
        {
            get { return blAuthenticated; }
            set { blAuthenticated = value; }
        }

        /// <summary>
        /// イベント利用予約を行っているか
        /// </summary>
        public bool EventReserved
        {
            get { return bEventReserved; }
            set { bEventReserved = value; }
        }
        
        /// <summary>
        /// Response通知先Uri
        /// </summary>
        public string resUri
        {
            get { return strResUri; }
            set { strResUri = value; }
        }

        /// <summary>
        /// MobileAnswer通知先Uriリスト
        /// </summary>
        public ArrayList ansResList
        {
            // The getter hands out this instance's own list, so items added through it change this
            // session's targets directly. The setter stores the given list itself, so two
            // instances assigned the same list share it.
            get { return arrayAnsRes; }
            set { arrayAnsRes = value; }
        }

        #endregion
  }
}
