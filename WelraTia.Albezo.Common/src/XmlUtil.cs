/*
 * Loads XML documents from a string or a file, and searches a node's descendants depth first for
 * the first node matching a name or an attribute.
 */
using System;
using System.Xml;

namespace WelraTia.Albezo.Common
{
    public class XmlUtil
    {
        public static XmlDocument DocumentFromString(string sequence)
        {

            var document = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the markup are not
            // fetched while loading.
            document.XmlResolver = null;
            document.LoadXml(sequence);
            return document;
        }


        public static XmlDocument DocumentFromFile(string filepath)
        {
            try
            {

                var document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(filepath);
                return document;
            }
            catch (Exception)
            {
                // Rethrows unchanged with the original stack trace, so callers see the same
                // exception as they would without the try block.
                throw;
            }

        }

        public static XmlNode GetChildNodeByName(XmlNode parent, string name)
        {
            for (var i = 0; i < parent.ChildNodes.Count; i++)
            {
                // A child's own name is tested before its subtree, so the first match in document
                // order is returned; the name includes any namespace prefix.
                if (parent.ChildNodes[i].Name == name)
                {
                    return parent.ChildNodes[i];
                }
                if (parent.ChildNodes[i].HasChildNodes)
                {
                    var n = GetChildNodeByName(parent.ChildNodes[i], name);
                    if (n != null)
                    {
                        return n;
                    }
                }
            }
            return null;
        }


        public static XmlNode GetChildNodeByAttribute(XmlNode parent, string attribute, string name)
        {
            for (var i = 0; i < parent.ChildNodes.Count; i++)
            {
                // Text and comment nodes have null Attributes, so only elements are scanned.
                if (parent.ChildNodes[i].Attributes != null)
                {
                    foreach (XmlAttribute attr in parent.ChildNodes[i].Attributes)
                    {
                        if (attr.Name == attribute && attr.Value == name)
                        {
                            return parent.ChildNodes[i];
                        }
                    }
                }
                // A child whose node name equals the name argument is also returned, even without
                // the attribute.
                if (parent.ChildNodes[i].Name == name)
                {
                    return parent.ChildNodes[i];
                }
                if (parent.ChildNodes[i].HasChildNodes)
                {
                    var n = GetChildNodeByAttribute(parent.ChildNodes[i], attribute, name);
                    if (n != null)
                    {
                        return n;
                    }
                }
            }
            return null;
        }

    }
}
