/*
 * Confirms and deletes a whole DMX group. InitialData stores the context menu item, casts its data
 * object to DmxGroupData and shows the group's description, start channel and quantity. Confirm
 * removes that group through DataConnectorDmx and always passes true to RefreshTree, so the window
 * closes and both the DMX and KNX trees are redrawn.
 */
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter {
	public class DelDmxGroupPresenter {
		readonly IDelDmxGroup		m_View;
		readonly MainLogic			m_MainLogic;			
		DmxGroupData				m_GroupData;
		ContextMenuItem				m_ContextMenuT;
		readonly DataConnectorDmx	m_DmxDataCon;

		public DelDmxGroupPresenter(IDelDmxGroup view) {
			m_View		= view;
			m_MainLogic	= (MainLogic)MainLogic.GetInstance;

			m_MainLogic.RegisterObject(this);

			m_DmxDataCon = DataConnectorDmx.GetInstance();
		}

		internal void InitialData(ContextMenuItem contextMenuT) {
			m_ContextMenuT	= contextMenuT;
			m_GroupData		= (DmxGroupData)m_ContextMenuT.NodePropertyDmx.DataObject;

			this.m_View.SetElements(m_GroupData.Description + " " + m_GroupData.StartChannel + " " + m_GroupData.Quantity);
		}

		public void Confirm() {
			m_DmxDataCon.RemoveDmxGroup(m_GroupData);
			RefreshTree(true);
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
