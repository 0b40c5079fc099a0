/*
 * Collects DMX groups in a DMXGroupCollection and renders the whole collection as indented XML
 * text through XmlSerializer.
 */
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler;
using ZALNOVIO.ALBEZO.Gateway.Interfaces;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    public class GwRemoteDataMngr : DMXGw3CompilerRemote, IETTGwRemoteData
    {
        public DMXGroupCollection Collection;

        public GwRemoteDataMngr()
        {
            Collection = new DMXGroupCollection();
        }

        /// <summary>
        /// Appends the group to the collection's Groups list; no duplicate check is made here.
        /// </summary>
        public void Add(DMXGroup Group)
        {
            Collection.Groups.Add(Group);
        }

        public string GetXmlData()
        {
            StringWriter sWriter = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(sWriter);
            xmlWriter.Formatting = Formatting.Indented;

            XmlSerializer serializer = new XmlSerializer(typeof(DMXGroupCollection));
            serializer.Serialize(xmlWriter, Collection);

            // Flushing before the StringWriter is read makes sure all buffered XML is in the
            // returned string.
            xmlWriter.Flush();
            xmlWriter.Close();

            return sWriter.ToString();
        }
    }
}
