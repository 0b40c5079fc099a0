/*
 * Holds the data of one drag and drop operation: source and destination as plain objects, their
 * paths and tree levels, the KNX node properties at both ends, a mode, and a flag telling whether
 * the destination is the source's parent. It has no logic, so every value has to be filled in by
 * whoever starts or handles the drop. Unset levels read as 0 and unset references as null.
 */
namespace WelraTia.Ett.Logic
{
    /// <summary>
    /// Zum transportieren von Daten für Drag and Drop
    /// </summary>
    public class DragDrop
    {
        public DragDropMode DDMode {get;set;}

        private object m_Source;
        public object Source
        {
            get { return m_Source; }
            set { m_Source = value; }
        }

        private object m_Destination;
        public object Destination
        {
            get { return m_Destination; }
            set { m_Destination = value; }
        }

        private string m_Sourcepath;
        public string Sourcepath
        {
            get { return m_Sourcepath; }
            set { m_Sourcepath = value; }
        }

        private string m_Destinationpath;
        public string Destinationpath
        {
            get { return m_Destinationpath; }
            set { m_Destinationpath = value; }
        }

        private int m_SourceLevel;
        public int SourceLevel
        {
            get { return m_SourceLevel; }
            set { m_SourceLevel = value; }
        }

        private int m_DestinationLevel;
        public int DestinationLevel
        {
            get { return m_DestinationLevel; }
            set { m_DestinationLevel = value; }
        }


        /// <summary>
        /// Set by the caller; nothing here compares the nodes to work it out.
        /// </summary>
        public bool DestinationIsSourceParent { get; set; }

        public NodePropertyKnx SourceNodeProperty{ get; set; }
        public NodePropertyKnx DestinationNodeProperty { get; set;  }

    }
}
