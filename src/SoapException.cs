/*
 * Defines the SDK's SOAP error exception: a negative ErrorCode value plus a short English message
 * chosen from it. The constructor passes the code through DetectSoapExceptionMessage into the
 * ApplicationException base, then stores it, and Code returns it as an int. The same ErrorCode
 * values also serve as plain int return codes from request classes such as Enter_DeviceLock and
 * Get_Device_General, which return them rather than throw.
 */
using System;

namespace DRADEVIO.OpenApiSDKv3.Inner
{
    /// <summary> SOAP通信例外クラス </summary>
    [Serializable]
    public class SoapException : ApplicationException
    {
        // エラーコードのメッセージ
        private const string strNotSupport = "Command not Saported";
        /// <summary>
        /// Each constant is the message for one ErrorCode, and strConnection is also the fallback
        /// for every code that has no text of its own.
        /// </summary>
        private const string strTimeout = "Connection Timeout";
        private const string strParameter = "Parameter Error";
        private const string strConnection = "Cannot Connection";
        private const string strProxy = "Proxy command Error";
        private const string strInner = "Inner Error";
        private const string strData = "Data Error";
        private const string strDataLack = "Lack of Data";
        private const string strSize = "Memory Size Error";
        private const string strProxyEtc = "Proxy other Error";
        private const string strNoRsvEvnt = "Not Reserve Event";

        /// <summary>Errorコード。</summary>
        public enum ErrorCode
        {
            /// <summary>
            /// Success is -1, not 0, so callers must compare with SOAPERR_OK rather than test for
            /// zero; failures run from -2 down to -32.
            /// </summary>
            SOAPERR_OK = -1,                    // 正常

            SOAPERR_NOTSUPPORT = -2,            // SOAP非サポート
            SOAPERR_TIMEOUT = -3,               // タイムアウト

            SOAPERR_PARA = -4,                  // パラメータ不正
            SOAPERR_CONNECTION = -5,            // 回線エラー
            SOAPERR_PROXY = -6,                 // プロキシエラー

            SOAPERR_INNER = -7,                 // 内部エラー
            SOAPERR_DATA = -8,                  // データが不正（xmlレベルは正常だがそれ以外）
            SOAPERR_LOGIN = -9,                 // ログイン状態エラー
            SOAPERR_NONEEDAUTH = -10,           // 認証済み状態での認証機能を行う動作
            SOAPERR_NONEEDTRCK = -11,           // 認証状態にかかわらず認証機能を行う動作

            SOAPERR_NOTLOGGEDIN = -12,          // 認証機能を行わずに動作
            SOAPERR_NOTCONNECTED = -13,         // 通信されていない
            SOAPERR_SIZE = -14,                 // バッファ確保エラー

            SOAPERR_DATALACK = -15,             // データ値不足エラー
            SOAPERR_GETAUTHSETTING = -16,       // 外部認証情報取得エラー
            SOAPERR_OPENAPIINF = -17,           // OpenAPI情報見つからなかったエラー

            SOAPERR_SENDFILE_INVALIDFILE = -18, // 送信ファイルが見つからなかった
            SOAPERR_SENDFILE_SENDFAIL = -19,    // データ送信失敗
            SOAPERR_PROXY_ETC = -20,            // プロキシ その他のエラー

            SOAPERR_INVALID_WSDL = -21,         // 不正なWSDLエラー(WSDLが認識できない場合)
            SOAPERR_INVALIDFILEPATH = -22,      // 不正なパス
            SOAPERR_INVALID_IPADDRESS = -23,    // 入力アドレスがIPアドレスではない

            SOAPERR_INVALID_XML = -24,          // 受信したデータが、XMLとして不正
            SOAPERR_INVALID_AUTH = -25,          // 送信データに、若しくは端末側の要求事項に不備が有り、端末で処理できない。
            SOAPERR_IMAGEDATA = -26,             // 画像データの属性の解析に失敗
            SOAPERR_DEVICE_JAM = -27,            // 端末でjam、空送りしているのを送信しようとした。
            SOAPERR_NOTRESERVE_EVENT = -28,      // イベントが未登録で、かつ端末にイベント未登録エラーがないとき
            SOAPERR_CANCEL = -29,            // 「同期送信関数」でMessgeSentイベントの情報コード格納変数がCancelにセットされていた時表示
            SOAPERR_DUPLICATE_APICALL = -30,     // 多重APIの抑止
            SOAPERR_INVALID_SSL = -31,           // SSLの検証エラー
            SOAPERR_NOT_DEVPANEL_START = -32,    // デバイスパネル未起動
        }

        /// <summary>Errorコード。</summary>
        protected ErrorCode erCode;

        /// <summary>エラーコード。</summary>
        public int Code
        {
          // The cast yields the negative number itself, e.g. SOAPERR_TIMEOUT gives -3.
          get { return (int)erCode; }
        }

        /// <summary>
        /// The message is worked out from code before the base constructor runs and is fixed from
        /// then on; erCode is set afterwards, in the body.
        /// </summary>
        public SoapException(ErrorCode code, Exception innerException)
            : base(DetectSoapExceptionMessage(code), innerException)
        {
            erCode = code;
        }

        /// <summary>
        /// エラーコードのメッセージの判別
        /// </summary>
        /// <param name="code">エラーコード</param>
        /// <returns>エラーメッセージ</returns>
        private static string DetectSoapExceptionMessage(ErrorCode code)
        {
            // Eleven codes get their own text; every other value, SOAPERR_OK and SOAPERR_LOGIN
            // included, falls to the default.
            switch (code)
            {
                case ErrorCode.SOAPERR_NOTSUPPORT:
                    return strNotSupport;
                case ErrorCode.SOAPERR_TIMEOUT:
                    return strTimeout;
                case ErrorCode.SOAPERR_PARA:
                    return strParameter;
                case ErrorCode.SOAPERR_CONNECTION:
                    return strConnection;
                case ErrorCode.SOAPERR_PROXY:
                    return strProxy;
                case ErrorCode.SOAPERR_INNER:
                    return strInner;
                case ErrorCode.SOAPERR_DATA:
                    return strData;
                case ErrorCode.SOAPERR_SIZE:
                    return strSize;
                case ErrorCode.SOAPERR_DATALACK:
                    return strDataLack;
                case ErrorCode.SOAPERR_PROXY_ETC:
                    return strProxyEtc;
                case ErrorCode.SOAPERR_NOTRESERVE_EVENT:
                    return strNoRsvEvnt;
                // The fallback reuses the connection message, so SOAPERR_INVALID_SSL (-31) reads
                // "Cannot Connection" just like SOAPERR_CONNECTION (-5); only Code tells them
                // apart.
                default:
                    return strConnection;
            }
        }
    }
}
