/*
 * Collects KNX polling entries into named groups and renders them as JavaScript string variables
 * for the inline script in DMXGw3HttpMain. Items are converted to text when they are constructed,
 * and listDMXPollingVars joins every non-empty group, one per line.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using System;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    public class PollingItem
    {
        public string tokenId;
        public string knxObject;
        public string type;

        public PollingItem(string _tokenId, int _knxObject, PollingType _type)
        {
            tokenId = _tokenId;
            knxObject = _knxObject.ToString();
            // Convert.ToInt32 yields the enum's numeric value, so the type is carried as a number
            // string.
            type = Convert.ToInt32(_type).ToString();
        }
    }

    public class varDMXPolling
    {
        private string VarName;
        private List<PollingItem> m_Items;
        public varDMXPolling(string _VarName)
        {
            VarName = _VarName;
            m_Items = new List<PollingItem>();
        }

        public void Add(PollingItem item)
        {
            m_Items.Add(item);
        }

        /// <summary>
        /// Example: items (s1, 12, value 1) and (s2, 7, value 0) give var NAME = "s1,12,1;s2,7,0";
        /// with entries separated by semicolons and fields by commas. No items give an empty
        /// string.
        /// </summary>
        public string Build()
        {
            if (m_Items.Count == 0)
            {
                return String.Empty;
            }

            string result = "var " + VarName + " = \"";

            for (int i = 0; i < m_Items.Count; i++)
            {
                if (i > 0)
                {
                    result += ";";
                }

                result = result + m_Items[i].tokenId + "," + m_Items[i].knxObject + "," + m_Items[i].type;
            }

            result += "\";";

            return result;
        }

    }
    public class listDMXPollingVars
    {
        public List<varDMXPolling> m_Items;
        public listDMXPollingVars()
        {
            m_Items = new List<varDMXPolling>();
        }

        public void Add(varDMXPolling _var)
        {
            m_Items.Add(_var);
        }

        public string Build()
        {
            string result = String.Empty;

            foreach (varDMXPolling item in m_Items)
            {
                string item_result = item.Build();

                // Empty groups are skipped, so they add neither a declaration nor a line break.
                if (!String.IsNullOrEmpty(item_result))
                {
                    result = result + item_result + "\n";
                }
            }

            return result;
        }

    }
}
