/*
 * Confirms and deletes one DMX channel from the group that owns it. InitialData must run first to
 * store the context menu item and show the channel's description, number and type. Confirm takes
 * the group from the node's parent, removes the channel, and always passes true to RefreshTree,
 * which closes the window and redraws both trees.
 */
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter {
	public class DelDmxChannelPresenter {
		readonly IDelDmxChannel		m_View;
		readonly MainLogic			m_MainLogic;
		ContextMenuItem				m_ContextMenuT;
		DmxChannelData				m_ChannelData;			

		public DelDmxChannelPresenter(IDelDmxChannel view) {
			m_View		= view;
			m_MainLogic	= (MainLogic)MainLogic.GetInstance;

			m_MainLogic.RegisterObject(this);
		}

		internal void InitialData(ContextMenuItem contextMenuT) {
			m_ContextMenuT	= contextMenuT;
			m_ChannelData	= (DmxChannelData)m_ContextMenuT.NodePropertyDmx.DataObject;

			this.m_View.SetElements(m_ChannelData.Description + " " + m_ChannelData.ChannelNumber + " " + m_ChannelData.SChannelType);
		}

		public void Confirm() {
			DmxGroupData dgdTmp	= (DmxGroupData)m_ContextMenuT.NodePropertyDmx.ParentNode.DataObject;
			DataConnectorDmx.GetInstance().DmxGroupDataRemChannel(dgdTmp, m_ChannelData);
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
