/*
 * Lets the user pick a KNX group address and attach it to the KNX object behind a DMX tree node.
 * InitialData must run first: it stores the context menu item, finds the target object (a
 * LimitsData node is redirected to its LimitOutputObj) and fills the view with candidate
 * addresses, which it also keeps in m_ResultList in row order. Confirm uses the selected row index
 * to take an address from that list and adds it through the DataConnector. RefreshTree then either
 * closes the window and redraws both trees or shows a not-saved notice.
 */
using System;
using System.Data;
using System.Collections.Generic;

using WelraTia.Ett.Common;

using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter {
	public class AddDmxGroupAddressPresenter {
		readonly IAddDmxGroupAddress			m_View;
		readonly MainLogic					m_MainLogic;			
		readonly DataConnector				m_DCon;
		ContextMenuItem							m_ContextMenuT;
		DataTable							m_DataTable;
		/// <summary>
		/// Holds the candidates in the same order as the table rows, so a row index from the view
		/// indexes this list directly.
		/// </summary>
		List<KnxAddressData>				m_ResultList;

		public AddDmxGroupAddressPresenter(IAddDmxGroupAddress view) {
			m_View		= view;
			m_MainLogic	= (MainLogic)MainLogic.GetInstance;
			m_MainLogic.RegisterObject(this);
			m_DCon		= DataConnector.GetInstance();
		}

		public void Confirm() {
			bool exec			= false;
			int i				= m_View.GetSelectedAddressIndex();

			// -1 means no row is selected, so exec stays false and the user gets the not-saved
			// notice.
			if(i > -1) {
				KnxAddressData kadTmp	= m_ResultList[i];
				KnxObjectData kodTmp;
				if (m_ContextMenuT.NodePropertyDmx.DataObject is LimitsData) {
					kodTmp			= ((LimitsData)m_ContextMenuT.NodePropertyDmx.DataObject).LimitOutputObj;
				} else {
					kodTmp			= (KnxObjectData)m_ContextMenuT.NodePropertyDmx.DataObject;
				}

				if (exec = m_DCon.KnxObjDataAddKnxAddressData(kodTmp, kadTmp)) {
					// The first address linked to an object also becomes its transmitting address;
					// later ones are only added.
					if(kodTmp.AssociatedKnxAdressList.Count == 1) {
						m_DCon.SetKnxObjDataTransmAddressData(kodTmp, kadTmp);
					}
					// The address takes the object's DPT, so an address with Dpt 0 picked here is
					// no longer offered as unassigned.
					kadTmp.Dpt	= kodTmp.Dpt;
				}
			}

			RefreshTree(exec);
		}

		internal void InitialData(ContextMenuItem contextMenuT) {
			m_ContextMenuT		= contextMenuT;

			KnxObjectData kodTmp;
			if (m_ContextMenuT.NodePropertyDmx.DataObject is LimitsData) {
				kodTmp			= ((LimitsData)m_ContextMenuT.NodePropertyDmx.DataObject).LimitOutputObj;
			} else {
				kodTmp			= (KnxObjectData)m_ContextMenuT.NodePropertyDmx.DataObject;
			}

			this.m_DataTable	= GetKnxAddressDataTable((SimpleDpt)kodTmp.Dpt, kodTmp);
			this.m_View.FillTable(m_DataTable);
		}

		DataTable GetKnxAddressDataTable(SimpleDpt simpleDpt, KnxObjectData objectData) {
			string[] types					= DptToStringArray();
			List<KnxAddressData> madTmp		= objectData.AssociatedKnxAdressList;
			SortedList<ushort, KnxAddressData>	allKad = m_DCon.GetAllKnxAdresses();

			m_ResultList					= new List<KnxAddressData>();
 
			DataTable table					= new DataTable();
			table.Columns.Add(NotifyHelper.Translate("col_Address"));
			table.Columns.Add(NotifyHelper.Translate("col_Type"));
			table.Columns.Add(NotifyHelper.Translate("col_Name"));

			int i					= 0;

			foreach(KeyValuePair<ushort, KnxAddressData> sl in allKad) {
				bool found			= false;

				foreach(KnxAddressData ad in madTmp) {
					if (sl.Value == ad) {
						found		= true;
					}
				}
							
				// Keeps addresses with no DPT yet (0) or with the object's DPT, and skips those
				// already in the object's list. Because allKad is a SortedList keyed by address,
				// rows come out in ascending address order.
				if((sl.Value.Dpt == 0 || (simpleDpt == (SimpleDpt)sl.Value.Dpt)) && !found) {
					m_ResultList.Add(sl.Value);

					table.Rows.Add(sl);
					// i counts only kept rows, so it points at the row just added.
					table.Rows[i][0]	= (AddressCalc.AddressAsString((int)m_MainLogic.GrpAddrMode, sl.Key));
					string typeText		= GetTranslatedDpt(sl.Value.Dpt, types);
					table.Rows[i][1]	= (typeText);
					table.Rows[i][2]	= (sl.Value.Name);
					i++;
				}
			}

			return table;
		}

		private string GetTranslatedDpt(Dpt dpt, string[] types) {
			string[] all	= Enum.GetNames(typeof(Dpt));
			for(int i = 0; i < all.Length; i++) {
				// A name's position in Enum.GetNames matches its slot in the translated array,
				// which is filled in GetValues order; a name that is not found gives null.
				if(all[i] == dpt.ToString()) {
					return types[i];
				}
			}
			return null;
		}

		protected internal string[] DptToStringArray() {
			string[] allDpts		= Enum.GetNames(typeof(Dpt));
			int i					= 0;
			foreach (Dpt o in Enum.GetValues(typeof(Dpt))) {
				allDpts[i++]			= NotifyHelper.Translate("REGION_KNX_ADDRESS_SEL", "REGION_KNX_ADDRESS_SEL", o.ToString());
			}
			return allDpts;
		}

		protected internal void RefreshTree(bool executed) {
			if(executed) {
				m_View.CloseWindow();
				m_MainLogic.RefreshDmxTree();
				m_MainLogic.RefreshKnxTree();
			} else {
				m_View.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
			}
		}
	}
}
