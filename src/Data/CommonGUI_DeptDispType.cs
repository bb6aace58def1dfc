/*
 * Declares enums for an authentication dialog: which parts it shows, which control gets focus when
 * it opens, and which user kinds can be selected.
 */
namespace DRADEVIO.OpenApiSDKv3.Inner.Data {
    /// <summary>
    /// 認証ダイアログにおける「ユーザーログイン／部門／両方」のいずれかの表示を制御
    /// </summary>
   public enum CommonGUI_DeptDispType
    {
        All = 0x0001,
        PasswordOnly = 0x0010,
        /// <summary>
        /// Bit 20 lies far above All and PasswordOnly, so it can be OR-combined with either without
        /// overlapping them.
        /// </summary>
        Show_Rem_Sw = 1 << 20,// 20
    } ;

    /// <summary>
    /// 認証ダイアログオープン時のフォーカスの当て方
    /// </summary>
    public enum CommonGUI_DeptFocusCtrl
    {
        Default = 0,  // Name or Pass専用画面用に、デフォルトを追加。
        DeptName = 1,
        Password = 2
    };

    //-----------------------------------------------------------
    /// <summary>
    /// 　@認証時の認証対象の選択を制御
    /// </summary>
    //-----------------------------------------------------------
    public enum CommonGUI_UserType {
        Registereduser = 0x0001,//使用不可
        Admin = 0x0002,
        Public = 0x0004,
        BoxAdmin = 0x0008,
        None = 0x0010,
        All = 0x0020,
        Show_Rem_Sw = 1 << 6,
    }

}
