namespace DRADEVIO.OpenApiSDKv3.Inner.SoapInterface {
    /// <summary>
    /// カスタム設定のコードを変換するためのフォーマットタイプ
    /// </summary>
    public enum eMSType {
        /// <summary>文字列型</summary>
        Type_String = 1,
        /// <summary>数値型</summary>
        Type_Numeric = 2,
        /// <summary>トグルボタン型</summary>
        Type_Toggle = 3,
        /// <summary>日時型</summary>
        Type_DataTime = 4,
        /// <summary>テキスト型</summary>
        Type_Text = 5,
        /// <summary>静的単一型</summary>
        Type_StaticSelection = 6,
        /// <summary>静的複数型</summary>
        Type_StaticMultipleSelection = 7,
        /// <summary>動的単一型</summary>
        Type_DynamicSelection = 8,
        /// <summary>静的単一型（見出し切替有）</summary>
        Type_StringSelection = 9,
        /// <summary>検索文字列型</summary>
        Type_SearchString = 10,
    }

}
