/*
 * Edits a DMX group's start channel and name. InitialData must run first; it shows the stored
 * start channel, with 0 or less shown as 1, and the description. Save writes the name, and writes
 * the start channel only when one was already set and the view shows a different value. It then
 * always reports success to RefreshTree.
 */
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter {
	public class EditDmxGroupPresenter {
		readonly IEditDmxGroup		m_View;
		readonly MainLogic			m_MainLogic;
		ContextMenuItem				m_ContextMenuT;
		DmxGroupData				m_GroupData;

		public EditDmxGroupPresenter(IEditDmxGroup view) {
			m_View		= view;
			m_MainLogic	= (MainLogic)MainLogic.GetInstance;

			m_MainLogic.RegisterObject(this);
		}

		internal void InitialData(ContextMenuItem contextMenuT) {
			m_ContextMenuT		= contextMenuT;
			m_GroupData			= (DmxGroupData)m_ContextMenuT.NodePropertyDmx.DataObject;

			m_View.StartChannel	= (int)(m_GroupData.StartChannel <= 0 ? 1 : m_GroupData.StartChannel);
			m_View.SetName(m_GroupData.Description);
		}

		protected internal void RefreshTree(bool executed) {
			if(executed) {
				m_View.CloseWindow();
				m_MainLogic.RefreshDmxTree();
			} else {
				m_View.showNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
			}
		}

		public void Save() {
			bool		executed	= false;

			executed				= true;
			DataConnectorDmx dataC	= DataConnectorDmx.GetInstance();

			// A group whose start channel is 0 keeps it, even though the view showed 1 for it.
			if(m_GroupData.StartChannel != 0 && m_View.StartChannel != m_GroupData.StartChannel) {
				dataC.SetGroupDataStartChannel(m_GroupData, m_View.StartChannel);
			}
			dataC.SetGroupDataDescription(m_GroupData, m_View.GetName());

			RefreshTree(executed);
		}
	}
}
