/*
 * Loads XmlDocument instances from a string or a file and searches a node's descendants
 * depth-first. Both loaders set XmlResolver to null so that external resources such as DTDs are
 * not fetched while parsing. The search methods walk the children in document order, go through a
 * child's whole subtree before its next sibling, and return the first match or null.
 */
using System;
using System.Xml;

namespace WelraTia.Ett.Common
{
    public class XmlUtil
    {
        public static XmlDocument DocumentFromString(string sequence)
        {
            XmlDocument _xml = new XmlDocument();
            _xml.XmlResolver = null;
            _xml.LoadXml(sequence);

            return _xml; 
        }

        public static XmlDocument DocumentFromFile(string filepath)
        {
            try
            {
                XmlDocument _xml = new XmlDocument();
                _xml.XmlResolver = null;
                _xml.Load(filepath);
                return _xml;
            }
            catch (Exception)
            {
                // The bare throw lets any load or parse exception propagate with its original
                // stack trace.
                throw;
            }
        }

        /// <summary>
        /// gets an element by name or returns null
        /// </summary>
        public static XmlNode GetChildNodeByName(XmlNode parent, string name)
        {
            for (int i = 0; i < parent.ChildNodes.Count; i++)
            {
                // Name includes any namespace prefix; for <r><b><a/></b><a/></r>, searching "a"
                // from r returns the a inside b, because b's subtree is searched first.
                if (parent.ChildNodes[i].Name == name)
                {
                    return parent.ChildNodes[i];
                }
                else if (parent.ChildNodes[i].HasChildNodes)
                {
                    XmlNode node = XmlUtil.GetChildNodeByName(parent.ChildNodes[i], name);
                    if (node != null)
                        return node;
                }
            }

            return null;
        }

        /// <summary>
        /// gets an element by attribute value or name or returns null
        /// </summary>
        public static XmlNode GetChildNodeByAttribute(XmlNode parent, string attribute, string name)
        {
            for (int i = 0; i < parent.ChildNodes.Count; i++)
            {
                // Attributes is null for nodes that are not elements, such as text nodes, which is
                // why it is checked first.
                if (parent.ChildNodes[i].Attributes != null)
                {
                    foreach (XmlAttribute attr in parent.ChildNodes[i].Attributes)
                    {
                        // The same string serves as attribute value here and as element name
                        // below.
                        if (attr.Name == attribute && attr.Value == name)
                        {
                            return parent.ChildNodes[i];
                        }
                    }
                }

                // With attribute "id" and name "x", either <q id="x"/> or an element named x
                // matches, whichever comes first in the depth-first walk.
                if (parent.ChildNodes[i].Name == name)
                {
                    return parent.ChildNodes[i];
                }
                else if (parent.ChildNodes[i].HasChildNodes)
                {
                    XmlNode node = XmlUtil.GetChildNodeByAttribute(parent.ChildNodes[i],attribute ,name);
                    if (node != null)
                        return node;
                }
            }

            return null;
        }

    
    }
}
