/*
 * Value types exchanged with the device for connecting, reading authentication capability and the
 * SSL certificate, and logging in. Program fills only cConnectionInf.IPAddress and passes a
 * cConnectOPData by ref to Connect.Execute. After a -1 result it reads ComInf.ConnectVersionList,
 * ComInf.ProductID and GetAuthCapaInf.AuthType from that output. Every type here is a struct, so
 * assigning one copies its nested structs field by field, while any arrays inside are shared by
 * reference between the copies.
 */
using System;

using DRADEVIO.OpenApiSDKv3.Inner.Data;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    /// <summary>
    /// 接続先情報 (Connect の入力)
    /// </summary>
    [Serializable]
    public struct cConnectionInf
    {
        /// <summary>
        /// Program passes the first command-line argument here unchanged.
        /// </summary>
        public string IPAddress;
        /// <summary>
        /// Program leaves this at its default: UserName and Password null, TimeOut 0, Ssl false,
        /// and a version list with ArraySize 0 and a null array.
        /// </summary>
        public cComInf ComInf;
    }

    /// <summary>
    /// 通信情報
    /// </summary>
    [Serializable]
    public struct cComInf
    {
        public string UserName;
        public string Password;
        public int TimeOut;
        public cConnectVersionList ConnectVersionList;
        public string ProductID;
        public bool Ssl;
    }

    /// <summary>
    /// Connect の出力
    /// </summary>
    [Serializable]
    public struct cConnectOPData
    {
        /// <summary>
        /// The output side reuses cComInf, and Program reads ProductID and the version list from
        /// here rather than from the input.
        /// </summary>
        public cComInf ComInf;
        public cAuthCapability GetAuthCapaInf;
        public cAuthCapability AuthCapaParaInf;
    }

    [Serializable]
    public struct cConnectVersionList
    {
        /// <summary>
        /// Program reads ConnectVersion[0] straight after a successful Connect; ArraySize is a
        /// short, so it counts at most 32767 entries.
        /// </summary>
        public short ArraySize;
        public cConnectVersion[] ConnectVersion;
    }

    [Serializable]
    public struct cConnectVersion
    {
        public cProtocolVersion ProtocolVersion;
        public string ProductID;
    }

    [Serializable]
    public struct cProtocolVersion
    {
        /// <summary>
        /// Program prints these as Major.Minor, so Major 3 and Minor 1 print as 3.1.
        /// </summary>
        public short Major;
        public short Minor;
    }

    /// <summary>
    /// 認証設定情報 (Get_AuthCapability の出力)
    /// </summary>
    [Serializable]
    public struct cGetAuthCapabilityOPData
    {
        public cAuthCapability AuthCapability;
    }

    [Serializable]
    public struct cAuthCapability
    {
        public bool EntryEnable;
        public long MaxEntry;
        public long MaxAuth;
        public long MaxTrack;
        /// <summary>
        /// An unfilled capability reads AuthType None and TrackType None, the first member of each
        /// enum.
        /// </summary>
        public eComAuthType AuthType;
        public eComAuthTrackType TrackType;
        public bool Public;
        public bool BoxAdmin;
        public long MiddleServerRenewalFlag;
        public cAuthenticationServerInfoList AuthenticationServerInfoList;
    }

    [Serializable]
    public struct cAuthenticationServerInfoList
    {
        public short ArraySize;
        public cAuthenticationServerInfo[] AuthenticationServerInfo;
    }

    [Serializable]
    public struct cAuthenticationServerInfo
    {
        public short Index;
        public string ServerName;
    }

    /// <summary>
    /// 証明書情報 (Get_DevSSLCertificate の出力)
    /// </summary>
    [Serializable]
    public struct cGetDevSSLCertificateOPData
    {
        public ctbsCertificateInf tbsCertificateInf;
    }

    [Serializable]
    public struct ctbsCertificateInf
    {
        public string Issuer;
        public string Subject;
        public cValidity Validity;
    }

    [Serializable]
    public struct cValidity
    {
        /// <summary>
        /// Validity bounds stay as the device's strings; nothing here parses them into dates.
        /// </summary>
        public string notBefore;
        public string notAfter;
    }

    /// <summary>
    /// ログイン情報 (Login の入力)
    /// </summary>
    [Serializable]
    public struct cLoginInf
    {
        /// <summary>
        /// LoginType defaults to All, value 0; NotSpecify is 3.
        /// </summary>
        public eLoginType LoginType;
        public cCommonGUIFlg CommonGUIFlg;
        public cLoginAuthInf LoginAuthInf;
        public EnumComPanelLanguage Language;
        public cCustomSetting CustomSetting;
    }

    public enum eLoginType
    {
        All,
        Auth,
        Track,
        NotSpecify,
    }

    [Serializable]
    public struct cCommonGUIFlg
    {
        /// <summary>
        /// UsingCommonGui defaults to NotUse, the first member.
        /// </summary>
        public eUsingCommonGui UsingCommonGui;
        public bool ShowSaveCheck;
        public bool UserChecked;
        public string Title;
        public EnumComPanelLanguage Language;
        public CommonGUI_UserType UserTypeFilter;
    }

    public enum eUsingCommonGui
    {
        NotUse,
        Use,
    }

    [Serializable]
    public struct cLoginAuthInf
    {
        public bool UserEnable;
        public cLoginUser User;
        public bool TrackEnable;
        public cLoginTrack Track;
    }

    [Serializable]
    public struct cLoginUser
    {
        public EnumUserType UserType;
        public string UserName;
        public string Password;
        /// <summary>
        /// ServerName and ServerIndex have the same types as the ServerName and Index pair in
        /// cAuthenticationServerInfo.
        /// </summary>
        public string ServerName;
        public short ServerIndex;
    }

    [Serializable]
    public struct cLoginTrack
    {
        public string Name;
        public string Password;
    }

    /// <summary>
    /// Login の出力
    /// </summary>
    [Serializable]
    public struct cLoginOPData
    {
        public eComGUICloseCode UserGUICloseCode;
        public eComGUICloseCode TrackGUICloseCode;
        public long AuthNo;
    }

    /// <summary>
    /// 共通GUIの終了コード; no GUI is shown, so only its default value is reported.
    /// </summary>
    public enum eComGUICloseCode
    {
    }
}
