/*
 * Reads values from SOAP-style XML replies and builds small XML fragments for requests. Most
 * readers take a raw XML string or an XmlNode. Each runs one XPath query for a text node, returns
 * its text or a parsed number or bool, and falls back to an empty string, 0, false or null when
 * nothing matches. The families differ in where the path starts. GetNode* and GetNodes* evaluate
 * an absolute path against the node's own document. GetNodeItem* copy the node into a fresh
 * document so that the node becomes the root. IsAck and GetFault look for a Fault element, first
 * in the SOAP 1.1 envelope namespace and then with no namespace.
 */
using System.Xml;

namespace DRADEVIO.OpenApiSDKv3.Inner
{

    public static class CMessageUtility
    {
        /// <summary>
        /// This is the SOAP 1.1 envelope namespace URI, bound to a prefix in IsAck and GetFault.
        /// </summary>
        private const string NM_SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        ///　認証KEY取得
        /// </summary>
        /// <param name="xmlMessage">XML文字列</param>
        /// <param name="MessageNamespace">NameSpace</param>
        /// <returns>認証Key</returns>
        public static string ExtractAuthKey(string xmlMessage, string MessageNamespace)
        {
            XmlDocument xml = new XmlDocument();
            // Parsing happens outside the try, so malformed XML throws to the caller instead of
            // giving an empty string.
            xml.LoadXml(xmlMessage);
            XmlNode oAuthKeyNode;
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xml.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            try
            {
                // No namespace manager is passed, so only an AuthKey element with no namespace
                // matches. The first one in document order anywhere in the reply wins.
                oAuthKeyNode = xml.SelectSingleNode("//AuthKey/text()");
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oAuthKeyNode = null;
            }
            if (oAuthKeyNode == null)
            {
                return "";
            }
            else
            {
                // The text of an AuthKey element such as <AuthKey>abc</AuthKey> is returned as-is.
                // An element with no text node gives an empty string.
                return oAuthKeyNode.Value;
            }
        }

        /// <summary>
        /// 返却値取得
        /// </summary>
        /// <param name="xmlMessage">XML文字列</param>
        /// <param name="MessageNamespace">NameSpace</param>
        /// <returns>返却値</returns>
        public static string GetResponseNode(string xmlMessage, string MessageNamespace, string NodeName)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(xmlMessage);
            XmlNode oResponseNode;
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xml.NameTable);
            nsMgr.AddNamespace("m", MessageNamespace);
            try
            {
                // The path is absolute from the document root, so NodeName must name the root
                // element or a path starting from it. For <Result>OK</Result>, NodeName Result
                // gives OK, while NodeName OK or Body gives an empty string.
                oResponseNode = xml.SelectSingleNode(string.Format("/{0}/text()", NodeName));
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oResponseNode = null;
            }
            if (oResponseNode == null)
            {
                return "";
            }
            else
            {
                return oResponseNode.Value;
            }
        }

        /// <summary>
        /// Action結果判定
        /// </summary>
        /// <param name="xmlMessage">XML文字列</param>
        /// <param name="MessageNamespace">NameSpace</param>
        /// <returns>true:成功、false:Error</returns>
        public static bool IsAck(string xmlMessage, string MessageNamespace)
        {
            XmlDocument xml = new XmlDocument();
            // Malformed XML throws here, before the try. Only XPath errors are turned into false.
            xml.LoadXml(xmlMessage);
            XmlNode oFaultNode;
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(xml.NameTable);
            nsMgr.AddNamespace("env", NM_SOAP_ENV);
            try
            {
                // A Fault in the SOAP 1.1 envelope namespace counts as a failure, and so does a
                // Fault element with no namespace, as in GetFault.
                oFaultNode = xml.SelectSingleNode("//env:Fault", nsMgr);
                if (oFaultNode == null)
                {
                    oFaultNode = xml.SelectSingleNode("//Fault");
                }
                if (oFaultNode == null)
                {
                    // A reply with no Fault anywhere, including a reply with no envelope at all,
                    // counts as success.
                    return true;
                }
                else
                {
                    return false; // Fault
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oFaultNode = null;
                // A query error is reported as a failed action rather than success.
                return false;
            }
        }

        /// <summary>
        /// Error内容取得
        /// </summary>
        /// <param name="xmlMessage">XML文字列</param>
        /// <param name="MessageNamespace">NameSpace</param>
        /// <returns>CFault</returns>
        public static Data.CFault GetFault(string xmlMessage, string MessageNamespace)
        {
            Data.CFault oFault = new Data.CFault();
            XmlDocument xml = new XmlDocument();
            XmlNodeList oNodeList;
            XmlNode oFaultNode;
            try
            {
                xml.LoadXml(xmlMessage);
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(xml.NameTable);
                nsMgr.AddNamespace("e", NM_SOAP_ENV);
                nsMgr.AddNamespace("m", MessageNamespace);
                // The namespaced Fault is tried first, then an unqualified Fault. The field reads
                // below start from whichever was found.
                oFaultNode = xml.SelectSingleNode("//e:Fault", nsMgr);
                if (oFaultNode == null)
                {
                    oFaultNode = xml.SelectSingleNode("//Fault");
                }
                if (oFaultNode == null)
                {
                    // A reply without a fault gives null, not an empty CFault. Callers must
                    // null-check.
                    return null;
                }

                // faultcode is required: if the Fault has no faultcode text, .Value throws
                // NullReferenceException, the catch runs, and the method returns null just as for
                // a reply with no fault.
                oFault.faultcode = oFaultNode.SelectSingleNode("faultcode/text()").Value;
                if (oFaultNode.SelectSingleNode("faultstring/text()") != null)
                {
                    oFault.faultstring = oFaultNode.SelectSingleNode("faultstring/text()").Value;
                }
                // GetElementsByTagName searches the whole document, not just the Fault. Each
                // detail field takes the first element of that name anywhere in the reply, with no
                // namespace check.
                oNodeList = xml.GetElementsByTagName("ResultInfo");
                if ((oNodeList != null) && (oNodeList.Count >= 1))
                {
                    if (oNodeList[0].FirstChild != null)
                    {
                        // FirstChild is the element's first child node, normally its text. An
                        // empty element leaves the field as CFault set it.
                        oFault.detail.Result.ResultInfo = oNodeList[0].FirstChild.Value;
                    }
                }
                oNodeList = xml.GetElementsByTagName("FaultRequest");
                if ((oNodeList != null) && (oNodeList.Count >= 1))
                {
                    if (oNodeList[0].FirstChild != null)
                    {
                        oFault.detail.Result.FaultRequest = oNodeList[0].FirstChild.Value;
                    }
                }
                oNodeList = xml.GetElementsByTagName("ErrorDetails");
                if ((oNodeList != null) && (oNodeList.Count >= 1))
                {
                    if (oNodeList[0].FirstChild != null)
                    {
                        oFault.detail.Result.ErrorDetails = oNodeList[0].FirstChild.Value;
                    }
                }
                oNodeList = xml.GetElementsByTagName("ErrorDescription");
                if ((oNodeList != null) && (oNodeList.Count >= 1))
                {
                    if (oNodeList[0].FirstChild != null)
                    {
                        oFault.detail.Result.ErrorDescription = oNodeList[0].FirstChild.Value;
                    }
                }

                // faultstring and the four detail fields are optional. Only faultcode must be
                // present for a non-null result.
                return oFault;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oFaultNode = null;
                return null;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode）：文字列型
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <returns>取得値</returns>
        public static string GetNodeStr(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName)
        {
            XmlNode oNodes;
            try
            {
                // The leading slash makes the path start at the root of oNode's owner document,
                // not at oNode. Passing a child node therefore gives the same result as passing
                // the document.
                oNodes = oNode.SelectSingleNode(string.Format("/{0}/text()", sNodeName), oManager);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }

            if (oNodes == null)
            {
                return "";
            }
            else
            {
                // A missing node, or a query that throws (for example, a prefix unknown to
                // oManager), gives an empty string.
                return oNodes.Value;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode）：整数型
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <returns>取得値</returns>
        public static int GetNodeInt(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectSingleNode(string.Format("/{0}/text()", sNodeName), oManager);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }

            if (oNodes == null)
            {
                return 0;
            }
            else
            {
                // Only the lookup is guarded. Text that is not an integer throws FormatException
                // to the caller, while a missing node gives 0.
                return System.Int32.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode）：整数型(Short)
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <returns>取得値</returns>
        public static short GetNodeShort(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectSingleNode(string.Format("/{0}/text()", sNodeName), oManager);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }

            if (oNodes == null)
            {
                return 0;
            }
            else
            {
                // Values outside -32768..32767 throw OverflowException; for example, <A>70000</A>
                // with sNodeName A does not return.
                return System.Int16.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode）：整数型(Long)
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <returns>取得値</returns>
        public static long GetNodeLong(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectSingleNode(string.Format("/{0}/text()", sNodeName), oManager);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }

            if (oNodes == null)
            {
                return 0;
            }
            else
            {
                return System.Int64.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode）：真偽値
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <returns>取得値</returns>
        public static bool GetNodeBool(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectSingleNode(string.Format("/{0}/text()", sNodeName), oManager);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }

            if (oNodes == null)
            {
                return false;
            }
            else
            {
                // Boolean.Parse accepts only True or False, in any case and with surrounding
                // spaces. Text such as 1 or yes throws to the caller.
                return System.Boolean.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode任意ノードを指定可能）：文字列型
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="sNodeName">ノード名(Child Node)</param>
        /// <returns>取得値</returns>
        public static string GetNodeItemStr(XmlNode oNode, string sNodeName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                // Reloading OuterXml makes oNode the root of a new document, so the absolute path
                // below is taken relative to oNode itself. A null oNode, or a fragment with an
                // undeclared prefix, ends up in the catch.
                xml.LoadXml(oNode.OuterXml);
                // sNodeName must begin with oNode's own element name. For oNode
                // <Item><Name>x</Name></Item>, sNodeName Item/Name gives x, while Name alone gives
                // an empty string.
                XmlNode oRetNode = xml.SelectSingleNode(string.Format("/{0}/text()", sNodeName));
                if (oRetNode == null)
                {
                    return "";
                }
                else
                {
                    return oRetNode.Value;
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return "";
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode任意ノードを指定可能）：整数型
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="sNodeName">ノード名(Child Node)</param>
        /// <returns>取得値</returns>
        public static int GetNodeItemInt(XmlNode oNode, string sNodeName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(oNode.OuterXml);
                XmlNode oRetNode = xml.SelectSingleNode(string.Format("/{0}/text()", sNodeName));
                if (oRetNode == null)
                {
                    return 0;
                }
                else
                {
                    // Here parsing is inside the try, so non-numeric or overflowing text gives 0
                    // instead of throwing. The GetNodeInt family behaves differently on bad text.
                    return System.Int32.Parse(oRetNode.Value);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return 0;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode任意ノードを指定可能）：NodeListを取得
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="sNodeName">ノード名(Child Node)</param>
        /// <returns>取得した NodeList オブジェクト。見つからない場合は null。</returns>
        public static XmlNodeList GetNodeList(XmlNode oNode, string sNodeName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                // The returned nodes belong to the copied document. Editing them does not change
                // oNode's document.
                xml.LoadXml(oNode.OuterXml);
                // sNodeName is used as a complete XPath expression, evaluated from the new
                // document node without a leading slash added. A path with no match gives an empty
                // list rather than null.
                XmlNodeList oRetList = xml.SelectNodes(sNodeName);
                return oRetList;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                // Null means the copy or the query failed, for example on an invalid XPath or a
                // null oNode.
                return null;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode任意ノードを指定可能）：整数型(Short)
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="sNodeName">ノード名(Child Node)</param>
        /// <returns>取得値</returns>
        public static short GetNodeItemShort(XmlNode oNode, string sNodeName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(oNode.OuterXml);
                XmlNode oRetNode = xml.SelectSingleNode(string.Format("/{0}/text()", sNodeName));
                if (oRetNode == null)
                {
                    return 0;
                }
                else
                {
                    // Overflow or bad format is caught and reported as 0, the same value as a
                    // missing node.
                    return System.Int16.Parse(oRetNode.Value);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return 0;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode任意ノードを指定可能）：整数型(Long)
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="sNodeName">ノード名(Child Node)</param>
        /// <returns>取得値</returns>
        public static long GetNodeItemLong(XmlNode oNode, string sNodeName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(oNode.OuterXml);
                XmlNode oRetNode = xml.SelectSingleNode(string.Format("/{0}/text()", sNodeName));
                if (oRetNode == null)
                {
                    return 0;
                }
                else
                {
                    // The Int64 range is wide, so 0 most often signals an absent or unparsable
                    // value.
                    return System.Int64.Parse(oRetNode.Value);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return 0;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode任意ノードを指定可能）：真偽値
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="sNodeName">ノード名(Child Node)</param>
        /// <returns>取得値</returns>
        public static bool GetNodeItemBool(XmlNode oNode, string sNodeName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(oNode.OuterXml);
                XmlNode oRetNode = xml.SelectSingleNode(string.Format("/{0}/text()", sNodeName));
                if (oRetNode == null)
                {
                    return false;
                }
                else
                {
                    // Any text other than a true or false spelling falls into the catch and gives
                    // false, which cannot be told apart from a genuine false.
                    return System.Boolean.Parse(oRetNode.Value);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode任意ノードを指定可能）：XmlNodeList型
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="sNodeName">ノード名</param>
        /// <returns>取得値</returns>
        public static XmlNodeList GetNodeItemList(XmlNode oNode, string sNodeName)
        {
            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(oNode.OuterXml);
                // Unlike GetNodeList, a leading slash is added here. sNodeName is therefore a path
                // starting at oNode's own element name, and no text() step is appended.
                return xml.SelectNodes(string.Format("/{0}", sNodeName));
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return null;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode複数属性）：文字列型
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <param name="iIdx">位置</param>
        /// <returns>取得値</returns>
        public static string GetNodesStr(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName, int iIdx)
        {
            XmlNode oNodes;
            try
            {
                // Item is zero-based and yields null for any index outside the matches, negative
                // ones included. Because the path is absolute, several matches need a deeper path:
                // for <L><V>1</V><V>2</V></L>, sNodeName L/V with iIdx 1 gives 2.
                oNodes = oNode.SelectNodes(string.Format("/{0}/text()", sNodeName), oManager).Item(iIdx);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }
            if (oNodes == null)
            {
                // An out-of-range index, a missing node and a failed query all give an empty
                // string.
                return "";
            }
            else
            {
                return oNodes.Value;
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode複数属性）：整数型
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <param name="iIdx">位置</param>
        /// <returns>取得値</returns>
        public static int GetNodesInt(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName, int iIdx)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectNodes(string.Format("/{0}/text()", sNodeName), oManager).Item(iIdx);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }
            if (oNodes == null)
            {
                return 0;
            }
            else
            {
                // As in GetNodeInt, parsing is outside the try, so bad text throws even though a
                // missing index gives 0.
                return System.Int32.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode複数属性）：整数型(Short)
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <param name="iIdx">位置</param>
        /// <returns>取得値</returns>
        public static short GetNodesShort(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName, int iIdx)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectNodes(string.Format("/{0}/text()", sNodeName), oManager).Item(iIdx);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }
            if (oNodes == null)
            {
                return 0;
            }
            else
            {
                // Numbers beyond the Int16 range throw OverflowException to the caller.
                return System.Int16.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode複数属性）：整数型(Long)
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <param name="iIdx">位置</param>
        /// <returns>取得値</returns>
        public static long GetNodesLong(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName, int iIdx)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectNodes(string.Format("/{0}/text()", sNodeName), oManager).Item(iIdx);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }
            if (oNodes == null)
            {
                return 0;
            }
            else
            {
                return System.Int64.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// Getメソッド（XmlNode複数属性）：真偽値
        /// </summary>
        /// <param name="oNode">XmlNode</param>
        /// <param name="oManager">XmlNamespaceManager</param>
        /// <param name="sNodeName">Node Name</param>
        /// <param name="iIdx">位置</param>
        /// <returns>取得値</returns>
        public static bool GetNodesBool(XmlNode oNode, XmlNamespaceManager oManager, string sNodeName, int iIdx)
        {
            XmlNode oNodes;
            try
            {
                oNodes = oNode.SelectNodes(string.Format("/{0}/text()", sNodeName), oManager).Item(iIdx);
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                oNodes = null;
            }
            if (oNodes == null)
            {
                return false;
            }
            else
            {
                // Boolean.Parse errors are not caught here, unlike in GetNodeItemBool.
                return System.Boolean.Parse(oNodes.Value);
            }
        }

        /// <summary>
        /// ノード作成
        /// </summary>
        /// <param name="sNode">ノード</param>
        /// <param name="sVal">値</param>
        /// <returns>生成XML文字列</returns>
        public static string SetNodeValue(string sNode, string sVal)
        {
            // Only an empty string gives a self-closing tag. A null sVal is not equal to
            // string.Empty and falls through to the else branch.
            if (sVal == string.Empty)
            {
                return string.Format("<{0}/>", sNode);
            }
            else
            {
                // string.Format writes a null sVal as nothing, so null gives <X></X> while an
                // empty string gives <X/>. sVal is placed between the tags as given, so any markup
                // in it becomes part of the output.
                return string.Format("<{0}>{1}</{0}>", sNode, sVal);
            }
        }

        /// <summary>
        /// ノード作成（値が空のときも空タグを出力する）
        /// </summary>
        /// <param name="sNode">ノード</param>
        /// <param name="sVal">値</param>
        /// <returns>生成XML文字列</returns>
        public static string SetNodeTagValue(string sNode, string sVal)
        {
            if (sVal == string.Empty)
            {
                // This always uses an explicit start and end tag, so an empty value gives <X></X>
                // instead of <X/>. Non-empty values are formatted exactly as in SetNodeValue.
                return string.Format("<{0}></{0}>", sNode);
            }
            else
            {
                return string.Format("<{0}>{1}</{0}>", sNode, sVal);
            }
        }
    }
}
