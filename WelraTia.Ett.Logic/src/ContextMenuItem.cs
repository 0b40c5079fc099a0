/*
 * Describes one context menu entry by what it points at: a KNX node, a DMX node or just an action
 * kind, each set by its own constructor while the other node property stays null. The DMX menu
 * command is a separate settable property that no constructor fills. The KNX command enum CmKnxTyp
 * is declared here but no property of this class holds it.
 */
namespace WelraTia.Ett.Logic
{
    public class ContextMenuItem
    {
        /// <summary>
        /// None is the first member and so the zero value, which Typ keeps when an item is built
        /// from a node.
        /// </summary>
        public enum TypEnum
        {
            None,
            Edit,
            Add,
            Delete,
            AddRoot,
            AddRange,
            AddAdress,
            EditRange,
        }


        public NodePropertyKnx NodePropertyKnx { get; set; }
        public NodePropertyDmx NodePropertyDmx { get; set; }
        public TypEnum Typ { get; set; }
        public CmDmxTyp DmxTyp { get; set; }

        /// <summary>
        /// Only the KNX node is set, so Typ stays None and DmxTyp stays at its zero value, which is
        /// CmDmxGroupAdd.
        /// </summary>
        public ContextMenuItem(NodePropertyKnx NodeProperty)
        {
            this.NodePropertyKnx = NodeProperty;
        }

        public ContextMenuItem(NodePropertyDmx NodeProperty)
        {
            this.NodePropertyDmx = NodeProperty;
        }

        /// <summary>
        /// Used for items that carry only an action kind, with both node properties left null.
        /// </summary>
        public ContextMenuItem(TypEnum typ)
        {
            Typ = typ;
        }

        #region Contextmenüstyp

        /// <summary>
        /// CmDmxTyp beinhaltet alle Contextmenüpunkte
        /// </summary>
        public enum CmDmxTyp
        {
            /// <summary>
            /// Each member has an explicit integer, 0 through 24 without gaps, so reordering the
            /// members would not change their numbers.
            /// </summary>
            CmDmxGroupAdd = 0,
            CmDmxGroupEdit = 1,
            CmDmxGroupDel = 2,
            CmDmxChannelAdd = 3,
            CmDmxChannelEdit = 4,
            CmDmxChannelDel = 5,
            CmDmxObjectAdd = 6,
            CmDmxObjectEdit = 7,
            CmDmxObjectDel = 8,
            CmDmxGroupAddressAdd = 9,
            CmDmxGroupAddressEdit = 10,
            CmDmxGroupAddressDel = 11,
            CmTransmitting = 12,
            CmDmxSubGroupAdd = 13,
            CmDmxSubGroupEdit = 14,
            CmDmxSubGroupDel = 15,
            CmDmxSubGroupDecouple = 16,
            CmDmxSubRangeEdit = 17,
            CmDmxMasterChEdit = 18,
            CmDmxExpandAll = 19,
            CmDmxExpand = 20,
            CmDmxCollapse = 21,
            CmDmxKnxSetup = 22,
            CmDmxLimitEdit = 23,
            CmDmxDeleteLimits = 24,
        }
        /// <summary>
        /// Beinhaltet die Menünpunkte des Knx - Tree
        /// </summary>
        public enum CmKnxTyp
        {
            /// <summary>
            /// Explicit integers 0 through 15 fix each KNX menu command's number independently of
            /// member order.
            /// </summary>
            cmAddMainGroup = 0,
            cmEditMainGroup = 1,
            cmAddMidGroup = 2,
            cmEditMidGroup = 3,
            cmAddSubGroup = 4,
            cmEditSubGroup = 5,
            cmAddSubFree = 6,
            cmEditSubFree = 7,
            cmAddRange = 8,
            cmEditRange = 9,
            cmDelGroup = 10,
            cmDelRange = 11,
            CmExpandAll = 12,
            CmExpand = 13,
            CmCollapse = 14,
            cmAddSubGroupfromDouble = 15,

        }
        #endregion
        
    }
}
