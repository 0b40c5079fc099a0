/*
 * Edits a DMX channel: its number, name, type, dim behaviour, switch values, limits, ramp steps
 * and which KNX objects (switch, dimmer, value, state) it exposes. The constructor builds a
 * translation table for three enums, and InitialData uses it to fill the view's lists before
 * loading the channel's current values and ticking a box for each existing KNX object. Save writes
 * the view back through DataConnectorDmx, then adds or removes KNX objects so they match the
 * ticked boxes. RefreshTree closes the window and redraws the DMX tree, or shows a not-saved
 * notice.
 */
using System;

using ZALNOVIO.ALBEZO.Language;

using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Logic.Presenter {
	public class EditDmxChannelPresenter {
		readonly IEditDmxChannel			m_View;
		readonly MainLogic					m_MainLogic;
		ContextMenuItem							m_ContextMenuT;
		DmxChannelData							m_ChannelData;
		ETTTranslatedTextCollection			m_Texte;
		readonly DataConnector				m_DCon;

		public EditDmxChannelPresenter(IEditDmxChannel view) {
			m_View		= view;
			m_MainLogic	= (MainLogic)MainLogic.GetInstance;
			m_View.IsMaster = m_MainLogic.IsMaster;		

			m_MainLogic.RegisterObject(this);
			m_DCon	= DataConnector.GetInstance();

			TranslateCollection();

		}

		public void CalculateRamp() {

			RampTimeBase rmpBase	= m_DCon.GetDataRoot().ProjData.RmpTBase;

			m_View.DimmingTimeUp(CalculateRampBase(m_View.DimUp, rmpBase));
			m_View.DimmingTimeDown(CalculateRampBase(m_View.DimDown, rmpBase));

		}

		/// <summary>
		/// Turns a step count into the length of a full 255-step ramp, written as
		/// days:hours:minutes:seconds:milliseconds without padding. Example: step 10 with
		/// Decisecond gives 10 * 100 * 255 = 255000 ms, shown as 0:0:4:15:0. Any time base other
		/// than the three tested keeps 1 ms per tick.
		/// </summary>
		public static string CalculateRampBase(ushort step, RampTimeBase rtb) {
			// Clac ms per tick.
			int tickMs	= 1;	
			if(rtb == RampTimeBase.Decisecond) {								// 0.1 S
				tickMs = 100;
			} else if(rtb == RampTimeBase.Sec) {							// 1 S
				tickMs = 1000;
			} else if(rtb == RampTimeBase.Min) {							// 60 S
				tickMs = 60000;
			}
			// The long cast keeps the product from overflowing int, since step 65535 with Min
			// comes to about 1.0e12 ms.
			TimeSpan rmp		= TimeSpan.FromMilliseconds((long)step * tickMs * 255);
			return string.Format("{0}:{1}:{2}:{3}:{4}", 
									rmp.Days,
									rmp.Hours,
									rmp.Minutes,
									rmp.Seconds,
									rmp.Milliseconds);
		}

		void TranslateCollection() {

			m_Texte				= new ETTTranslatedTextCollection();
			// InitialData later looks up every member of these three enums in m_Texte.
			m_Texte				= TranslationHelper.TranslateEnum(m_Texte, DmxChannelType.Red);
			m_Texte				= TranslationHelper.TranslateEnum(m_Texte, DmxChDimBehavior.jump);
			m_Texte				= TranslationHelper.TranslateEnum(m_Texte, RampTimeBase.MilliSec);

			m_Texte				= m_View.TranslateCollection(m_Texte);
		}

		internal void InitialData(ContextMenuItem contextMenuT) {
			m_ContextMenuT		= contextMenuT;
			m_ChannelData		= (DmxChannelData)m_ContextMenuT.NodePropertyDmx.DataObject;

// Translation
			string[] chType			= Enum.GetNames(typeof(DmxChannelType));
			int			i				= 0;

			foreach (object o in Enum.GetValues(typeof(DmxChannelType))) {
				chType[i] = m_Texte.Value(o.ToString());
				i++;
			}
			// Extern (only the project compiler) is not chosen in the dialog: the list ends with Master as before
			Array.Resize(ref chType, (int)DmxChannelType.Extern);

			string[] dimBehav	= Enum.GetNames(typeof(DmxChDimBehavior));
			i					= 0;

			foreach (object o in Enum.GetValues(typeof(DmxChDimBehavior))) {
				dimBehav[i] = m_Texte.Value(o.ToString());
				i++;
			}

			string[] timeBase	= Enum.GetNames(typeof(RampTimeBase));
			i					= 0;

			foreach (object o in Enum.GetValues(typeof(RampTimeBase))) {
				timeBase[i] = m_Texte.Value(o.ToString());
				i++;
			}


			// Copies all but the last type left after the resize, so the list shown has one entry
			// fewer than chType.
			int count			= chType.Length - 1;
			string[] chTypeSwitchDim	= new string[count];
			Array.Copy(chType, chTypeSwitchDim, count);

			m_View.SetDmxChannelType(chTypeSwitchDim);
			m_View.SetDimBehave1Bit(dimBehav);
			m_View.SetDimBehave1Byte(dimBehav);

			m_View.SetDmxChannel(m_ChannelData.ChannelNumber);
			m_View.SetName(m_ChannelData.Description);
			m_View.SetDmxSelectedChannelType((int)m_ChannelData.ChannelType);
			m_View.SetDmxSelectedDimBehave1Bit((int)m_ChannelData.DimBehavior1Bit);
			m_View.SetDmxSelectedDimBehave1Byte((int)m_ChannelData.DimBehavior1Byte);
			m_View.SetSwitchVal0(m_ChannelData.TransValue0);
			m_View.SetSwitchVal1(m_ChannelData.TransValue1);
			m_View.SetMinValue(m_ChannelData.MinLimit);
			m_View.SetMaxValue(m_ChannelData.MaxLimit);

			m_View.DimUp = m_ChannelData.DimUp;
			m_View.DimDown = m_ChannelData.DimDown;
			m_View.InitValue = m_ChannelData.InitValue;

			// Indexes by the enum's numeric value, so the time base values must match their
			// position in GetValues.
			m_View.RampTimeBase = timeBase[(int)m_DCon.GetDataRoot().ProjData.RmpTBase];

			// Handling if we are slave, there are no dim values.
			if(m_MainLogic.DmxGwMode == DmxGatewayMode.Slave) {
				m_View.EnableSlaveObj(false);
			}

			// Each KNX object on the channel ticks the matching box; object types outside these
			// four are ignored.
			foreach(KnxObjectData kodTmp in m_ChannelData.KnxObjectDataList) {
				if (kodTmp.ObjectType == KnxObjectType.Dimmer) {
					m_View.SetDimmerBool(true);
				} else if (kodTmp.ObjectType == KnxObjectType.Switch) {
					m_View.SetSwitchBool(true);
				} else if (kodTmp.ObjectType == KnxObjectType.State) {
					m_View.SetStatusBool(true);
				} else if (kodTmp.ObjectType == KnxObjectType.Value) {
					m_View.SetValueBool(true);
				}
			}
		}

		public void Save() {
			bool		executed	= true;
			DataConnectorDmx dataCDmx = DataConnectorDmx.GetInstance();

			dataCDmx.SetChannelDataChannel(m_ChannelData, m_View.GetDmxChannel());
			dataCDmx.SetChannelDataDescription(m_ChannelData, m_View.GetName());

			// Switch values are stored only when they differ, and limits only when min is below
			// max; otherwise the old values stay, and these skipped writes do not make Save report
			// failure.
			if (m_View.GetSwitchVal0() != m_View.GetSwitchVal1()) {
				dataCDmx.SetChannelDataTransValue0(m_ChannelData, m_View.GetSwitchVal0());
				dataCDmx.SetChannelDataTransValue1(m_ChannelData, m_View.GetSwitchVal1());
			}
			if (m_View.GetMinValue() < m_View.GetMaxValue()) {
				dataCDmx.SetChannelDataMinLimit(m_ChannelData, m_View.GetMinValue());
				dataCDmx.SetChannelDataMaxLimit(m_ChannelData, m_View.GetMaxValue());
			}

			dataCDmx.SetChannelDataDimUp(m_ChannelData, m_View.DimUp);
			dataCDmx.SetChannelDataDimDown(m_ChannelData, m_View.DimDown);
			dataCDmx.SetChannelDataInitValue(m_ChannelData, m_View.InitValue);
			DmxChannelType AktType = ChannelTypeAsEnum(m_View.GetDmxChannelIndex());
			dataCDmx.SetChannelDataColour(m_ChannelData, AktType);
			dataCDmx.SetChDimBehave1Bit(m_ChannelData, ChDimBehaveAsEnum(m_View.GetDimBehave1Bit()));
			dataCDmx.SetChDimBehave1Byte(m_ChannelData, ChDimBehaveAsEnum(m_View.GetDimBehave1Byte()));

			KnxObjectData dimKod	= null;
			KnxObjectData swiKod	= null;
			KnxObjectData valKod	= null;
			KnxObjectData statKod	= null;

			foreach (KnxObjectData kodTmp in m_ChannelData.KnxObjectDataList) {
				if (kodTmp.ObjectType == KnxObjectType.Switch) {
					swiKod = kodTmp;
				} else if (kodTmp.ObjectType == KnxObjectType.Dimmer) {
					dimKod = kodTmp;
				} else if (kodTmp.ObjectType == KnxObjectType.Value) {
					valKod = kodTmp;
				} else if (kodTmp.ObjectType == KnxObjectType.State) {
					statKod = kodTmp;
				}				
			}

			int xOld = 0;
			// Starts from CountKNXObjects for the channel and adds one for each ticked box,
			// whether or not that object already exists.
			xOld = m_DCon.CountKNXObjects(m_ChannelData);

			if(m_View.GetSwitchBool()) {
				xOld++;
			}
			if(m_View.GetDimmerBool()) {
				xOld++;
			}
			if(m_View.GetValueBool()) {
				xOld++;
			}
			if(m_View.GetStatusBool()) {
				xOld++;
			}

			// Above 1024, no object is added or removed and the not-saved notice appears, but the
			// fields already written above are kept.
			if (xOld <= 1024) {
				if(swiKod == null && m_View.GetSwitchBool()) {
					// Each add sets executed to whether it returned an object, so RefreshTree gets
					// the result of the last add that ran; removals never change it.
					executed = dataCDmx.AddObjectDataToChannel(Dpt.Schalter, 0x01, KnxObjectType.Switch, m_ChannelData) != null;
				} else if(swiKod != null && !m_View.GetSwitchBool()) {
					dataCDmx.RemoveKnxObjectFromChannel(m_ChannelData, swiKod);
				}

				if(dimKod == null && m_View.GetDimmerBool()) {
					executed = dataCDmx.AddObjectDataToChannel(Dpt.Dimmer, 0x04, KnxObjectType.Dimmer, m_ChannelData) != null;
				} else if (dimKod != null && !m_View.GetDimmerBool()) {
					dataCDmx.RemoveKnxObjectFromChannel(m_ChannelData, dimKod);
				}

				if(valKod == null && m_View.GetValueBool()) {
					executed = dataCDmx.AddObjectDataToChannel(Dpt.Wert, 0x08, KnxObjectType.Value, m_ChannelData) != null;
				} else if (valKod != null && !m_View.GetValueBool()) {
					dataCDmx.RemoveKnxObjectFromChannel(m_ChannelData, valKod);
				}

				if(statKod == null && m_View.GetStatusBool()) {
					executed = dataCDmx.AddObjectDataToChannel(Dpt.Wert, 0x08, KnxObjectType.State, m_ChannelData) != null;
				} else if (statKod != null && !m_View.GetStatusBool()) {
					dataCDmx.RemoveKnxObjectFromChannel(m_ChannelData, statKod);
				}
			}  else { // New number is out of range!
				executed = false;
			}

			RefreshTree(executed);
			// Controls are re-enabled whether or not the save worked.
			MainLogic.GetInstance.EnableControls();
		}

		/// <summary>
		/// Index 0 maps to jump and 1 to dim; any other index falls back to jump.
		/// </summary>
		public static DmxChDimBehavior ChDimBehaveAsEnum(int index) {
			DmxChDimBehavior dimBehave = DmxChDimBehavior.jump;
			switch (index) {
				case 0:
					dimBehave = DmxChDimBehavior.jump;
					break;
				case 1:
					dimBehave = DmxChDimBehavior.dim;
					break;
			}

			return dimBehave;
		}

		/// <summary>
		/// Maps the view's list position to a type, from 0 for Red to 5 for Master; any other index
		/// gives Red.
		/// </summary>
		private DmxChannelType ChannelTypeAsEnum(int index) {
			DmxChannelType chanType = DmxChannelType.Red;
			switch (index) {
				case 0:
					chanType = DmxChannelType.Red;
					break;
				case 1:
					chanType = DmxChannelType.Green;
					break;
				case 2:
					chanType = DmxChannelType.Blue;
					break;
				case 3:
					chanType = DmxChannelType.White;
					break;
				case 4:
					chanType = DmxChannelType.Direct;
					break;
				case 5:
					chanType = DmxChannelType.Master;
					break;
			}

			return chanType;
		}

		private RampTimeBase TimeBaseAsEnum(int index) {
			RampTimeBase rtb = RampTimeBase.MilliSec;
			switch (index) {
				case 0:
					rtb = RampTimeBase.MilliSec;
					break;
				case 1:
					rtb = RampTimeBase.Sec;
					break;
				case 2:
					rtb = RampTimeBase.Min;
					break;
			}

			return rtb;
		}

		/// <summary>
		/// Only the DMX tree is redrawn here, not the KNX tree.
		/// </summary>
		protected internal void RefreshTree(bool executed) {
			if(executed) {
				m_View.CloseWindow();
				m_MainLogic.RefreshDmxTree();
			} else {
				m_View.ShowNotification(NotifyHelper.Translate("NOT_SAVED_NOTIFICATION"));
			}
		}
	}
}
