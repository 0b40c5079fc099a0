/*
 * Lets the user pick one KNX group address from a table. The constructor loads every address that
 * has a data point type from DataConnector into a three-column table of formatted address,
 * translated type and name. It also keeps the same addresses in a list in row order. Confirm maps
 * the view's selected row back to that list and hands the address to the view, or shows a notice
 * if nothing is selected.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.GuiInterfaces;
using System.Collections.Generic;
using System.Data;

namespace WelraTia.Ett.Logic.Presenter
{
    public class KnxAddressSelectorPresenter
    {
        #region Felder
        private IKnxAddressSelector m_View;
        private DataConnector m_DCon;
        /// <summary>
        /// Holds the listed addresses in table row order, so a selected row index maps straight to
        /// its KnxAddressData.
        /// </summary>
        private List<KnxAddressData> m_ResultList;
        private MainLogic m_Logic;
        #endregion

        #region Kon- und Destruktor

        #region Konstruktor
        public KnxAddressSelectorPresenter(IKnxAddressSelector view)
        {
            m_View = view;
            m_Logic = (MainLogic)MainLogic.GetInstance;
            m_DCon = DataConnector.GetInstance();
            // The table is built once here. This also fills m_ResultList before Confirm can use
            // it.
            m_View.FillTable(this.GetAllKnxAddressDataTable());
        }
        #endregion
        #endregion

        #region Methoden
        public void Confirm()
        {
            int index = m_View.GetSelectedAddressIndex();
            // -1 means no row is selected. The user gets a notice instead, and SelectedAddress
            // keeps its value.
            if (index > -1)
            {
                KnxAddressData result = m_ResultList[index];
                m_View.SelectedAddress = result;
            }
            else
            {
                m_View.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
            }
        }

        private DataTable GetAllKnxAddressDataTable()
        {
            string[] strTypes = this.DptToStringArray();

            SortedList<ushort, KnxAddressData> list = m_DCon.GetAllKnxAdresses();
            string type;
            m_ResultList = new List<KnxAddressData>();

            DataTable resultTable = new DataTable();
            resultTable.Columns.Add(NotifyHelper.Translate("col_Address"));
            resultTable.Columns.Add(NotifyHelper.Translate("col_Type"));
            resultTable.Columns.Add(NotifyHelper.Translate("col_Name"));
            int currentLine = 0;

            // The SortedList yields entries by ascending address, so rows appear in address order.
            // Addresses with Dpt None are left out of both the table and m_ResultList.
            foreach (KeyValuePair<ushort, KnxAddressData> temp in list)
            {
                if (temp.Value.Dpt != Dpt.None)
                {
                    m_ResultList.Add(temp.Value);
                    // The row is created with a placeholder first cell, then all three cells are
                    // overwritten through currentLine, which counts only the rows actually added.
                    resultTable.Rows.Add(new object[] { temp });
                    resultTable.Rows[currentLine][0] = AddressCalc.AddressAsString((int)m_Logic.GrpAddrMode, temp.Key);
                    type = GetTranslatedDpt(temp.Value.Dpt, strTypes);
                    resultTable.Rows[currentLine][1] = type;
                    resultTable.Rows[currentLine][2] = temp.Value.Name;
                    currentLine++;
                }
            }

            return resultTable;
        }

        private string GetTranslatedDpt(Dpt dpt, string[] types)
        {
            // Finds dpt's position among the enum names and returns the translated text at the
            // same position in types, or null when no name matches.
            string[] dpts = System.Enum.GetNames(typeof(Dpt));
            for (int i = 0; i < dpts.Length; i++)
            {
                if (dpts[i] == dpt.ToString())
                {
                    return types[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Converts an Dpt-values-array into an translated strings-array
        /// </summary>
        protected internal string[] DptToStringArray()
        {
            // Enum.GetNames and Enum.GetValues list members in the same order, so slot i of the
            // result holds the translation for the i-th value. GetTranslatedDpt relies on this
            // alignment.
            string[] strDPT = System.Enum.GetNames(typeof(Dpt));
            int index = 0;
            foreach (Dpt temp in System.Enum.GetValues(typeof(Dpt)))
            {
                string value = temp.ToString();
                strDPT[index++] = NotifyHelper.Translate("REGION_KNX_ADDRESS_SEL", "REGION_KNX_ADDRESS_SEL",
                                                            value);
            }

            return strDPT;
        }
        #endregion
    }
}
