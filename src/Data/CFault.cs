namespace DRADEVIO.OpenApiSDKv3.Inner.Data
{
    /// <summary>
    /// 障害発生時に取得されるメッセージ
    /// </summary>
    public class CFault
    {
        //////////////////共通部分////////////////////
        /// <summary>設定エラー要因識別子文字列</summary>
        public string faultcode;
        /// <summary>設定エラー要因概説文字列文字列</summary>
        public string faultstring;
        /// <summary>障害情報</summary>
        public CDetail detail = new CDetail();

    }
}
