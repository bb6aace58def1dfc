// Stand-in for the office device (a multifunction printer): not the device itself. Its panel
// applications (with their document and extension settings) and custom application setting.
using System;
using System.Collections.Generic;
using System.Xml;

namespace DeviceStandIn
{
    public partial class DeviceState
    {
        private void AddPanelHandlers()
        {
            m_Handlers["AppReqGetApplicationList"] = GetApplicationList;
            m_Handlers["AppReqGetApplicationDetails"] = (req, res) => CopyAppPart(req, res, "ApplicationInfo");
            m_Handlers["AppReqGetApplicationDocumentSetting"] = (req, res) => CopyAppPart(req, res, "DocumentSettingInfo");
            m_Handlers["AppReqGetApplicationExtensionSetting"] = (req, res) => CopyAppPart(req, res, "ExtensionSettingInfo");
            m_Handlers["AppReqSetApplication"] = SetApplication;
            m_Handlers["AppReqSetApplicationExtensionSetting"] = SetApplicationExtensionSetting;
            m_Handlers["AppReqDeleteApplication"] = DeleteApplication;
            m_Handlers["AppReqGetCustomApplicationSetting"] = (req, res) => CopyChildren(m_State.DocumentElement["CustomApplicationSetting"], res);
            m_Handlers["AppReqSetCustomApplicationSetting"] = SetCustomApplicationSetting;
        }

        private XmlElement PanelApps
        {
            get { return m_State.DocumentElement["PanelApps"] ?? Add(m_State.DocumentElement, "PanelApps", null); }
        }

        private XmlElement FindApp(string number)
        {
            return PanelApps.SelectSingleNode("App[ApplicationInfo/BasicInfo/ApplicationNo=" + XPathLiteral(number ?? "") + "]") as XmlElement;
        }

        private XmlElement RequestedApp(XmlElement req)
        {
            XmlElement app = FindApp(Text(req, "ApplicationNo"));
            if (app == null)
            {
                throw new DeviceFault("ApplicationNotFound", "No application " + Text(req, "ApplicationNo"));
            }
            return app;
        }

        /// <summary>
        /// The BasicInfo of each app whose SendGroup is the requested FunctionCategory.
        /// </summary>
        private void GetApplicationList(XmlElement req, XmlElement res)
        {
            string path = "App[ApplicationInfo/DisplayInfo/SendGroup=" + XPathLiteral(Text(req, "FunctionCategory") ?? "") + "]/ApplicationInfo/BasicInfo";
            List<XmlElement> apps = new List<XmlElement>();
            foreach (XmlElement basic in PanelApps.SelectNodes(path)) apps.Add(basic);
            AddList(res, "BasicInfoList", apps);
        }

        /// <summary>
        /// Answers one stored part of an app; a part that was never set is answered empty.
        /// </summary>
        private void CopyAppPart(XmlElement req, XmlElement res, string part)
        {
            XmlElement stored = RequestedApp(req)[part];
            res.AppendChild(stored == null ? res.OwnerDocument.CreateElement(part) : res.OwnerDocument.ImportNode(stored, true));
        }

        /// <summary>
        /// Stores the ApplicationInfo under its number (Auto: the next free one) and answers it.
        /// </summary>
        private void SetApplication(XmlElement req, XmlElement res)
        {
            XmlElement info = req["ApplicationInfo"];
            XmlElement number = info == null ? null : info.SelectSingleNode("BasicInfo/ApplicationNo") as XmlElement;
            if (number == null)
            {
                throw new DeviceFault("ParameterError", "No ApplicationInfo/BasicInfo/ApplicationNo");
            }
            if (Text(req, "CreateCondition/Auto") == "true")
            {
                int free = 1;
                while (FindApp(free.ToString()) != null) free++;
                number.InnerText = free.ToString();
            }
            XmlElement app = FindApp(number.InnerText);
            if (app != null && Text(req, "CreateCondition/OverWrite") != "true")
            {
                throw new DeviceFault("AlreadyRegistered", "Application " + number.InnerText + " is already registered");
            }
            if (app == null) app = Add(PanelApps, "App", null);
            XmlElement old = app["ApplicationInfo"];
            if (old != null) app.RemoveChild(old);
            app.AppendChild(m_State.ImportNode(info, true));
            Add(res, "ApplicationNo", number.InnerText);
        }

        private void SetApplicationExtensionSetting(XmlElement req, XmlElement res)
        {
            XmlElement app = RequestedApp(req);
            XmlElement old = app["ExtensionSettingInfo"];
            if (old != null) app.RemoveChild(old);
            app.AppendChild(m_State.ImportNode(req["ExtensionSettingInfo"], true));
        }

        private void DeleteApplication(XmlElement req, XmlElement res)
        {
            XmlElement app = RequestedApp(req);
            app.ParentNode.RemoveChild(app);
        }

        /// <summary>
        /// Stores the button names and the fax default application; the registration counts and
        /// version stay the state's.
        /// </summary>
        private void SetCustomApplicationSetting(XmlElement req, XmlElement res)
        {
            XmlElement setting = m_State.DocumentElement["CustomApplicationSetting"];
            foreach (string part in new[] { "ButtonName", "FaxDefaultApplication" })
            {
                XmlElement old = setting[part];
                XmlNode sent = m_State.ImportNode(req[part], true);
                if (old == null) setting.AppendChild(sent);
                else setting.ReplaceChild(sent, old);
            }
        }
    }
}
