using System;
using System.Xml;
using System.Xml.Serialization;

namespace DRADEVIO.OpenApiSDKv3.Outer.Struct
{
    /// <summary>
    /// ネットワーク設定 (Get_Network_Setting の出力)
    /// </summary>
    [Serializable]
    public struct cGetNetworkSettingOPData
    {
        public cNetworkInf GetNetworkInf;
    }

    /// <summary>
    /// One member for each settings area that the device reports.
    /// </summary>
    [Serializable]
    public struct cNetworkInf
    {
        public cTcpipGeneral TcpipGeneral;
        public cLpr Lpr;
        public cRawPort RawPort;
        public cIpp Ipp;
        public cFtpd Ftpd;
        public cFtpClient FtpClient;
        public cHttp Http;
        public cMailSend MailSend;
        public cMailReceive MailReceive;
        public cSlp Slp;
        public cLdap Ldap;
        public cOpenAPIInf OpenApi;
        public cFiltering Filtering;
        public cNtp Ntp;
        public cNetWare NetWare;
        public cAppleTalk AppleTalk;
        public cWindowsNetwork WindowsNetwork;
        public cNetworkFax NetworkFax;
    }

    /// <summary>
    /// The TcpipGeneral area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("TcpipGeneral")]
    public struct cTcpipGeneral
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Lpr area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Lpr")]
    public struct cLpr
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The RawPort area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("RawPort")]
    public struct cRawPort
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Ipp area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Ipp")]
    public struct cIpp
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Ftpd area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Ftpd")]
    public struct cFtpd
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The FtpClient area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("FtpClient")]
    public struct cFtpClient
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Http area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Http")]
    public struct cHttp
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The MailSend area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("MailSend")]
    public struct cMailSend
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The MailReceive area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("MailReceive")]
    public struct cMailReceive
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Slp area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Slp")]
    public struct cSlp
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Ldap area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Ldap")]
    public struct cLdap
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The OpenApi area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("OpenApi")]
    public struct cOpenAPIInf
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Filtering area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Filtering")]
    public struct cFiltering
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The Ntp area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("Ntp")]
    public struct cNtp
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The NetWare area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("NetWare")]
    public struct cNetWare
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The AppleTalk area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("AppleTalk")]
    public struct cAppleTalk
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The WindowsNetwork area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("WindowsNetwork")]
    public struct cWindowsNetwork
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }

    /// <summary>
    /// The NetworkFax area: its settings as the device sent them, one element each.
    /// </summary>
    [Serializable, XmlRoot("NetworkFax")]
    public struct cNetworkFax
    {
        [XmlAnyElement]
        public XmlElement[] Elements;
    }
}
