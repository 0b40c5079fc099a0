/*
 * A Windows Forms user control that serves as the view for editing one DMX channel: an
 * EditDmxChannelPresenter, created in the constructor with this control, fills and reads the
 * controls through the Get/Set methods and properties below. User edits either stay local or go to
 * the presenter. The two value pairs are checked on the spot, and the result is kept as red or
 * white back colours that decide whether OK is enabled. Dimming-step edits ask the presenter to
 * recalculate the ramp. OK or Enter calls Save, and Cancel or Escape closes the hosting form.
 * Construction order matters: controls are built first, then captions are translated, then the
 * presenter is created, and the reduced slave layout is applied last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Is a user control which calls the view for channel configuration.
    /// This User Controll includes all elements for the view configure DMX channel.
    /// </summary>
    public class EditDmxChannel : UserControl, IEditDmxChannel
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced; Save and the ramp recalculation
        /// both go through this instance.
        /// </summary>
        private EditDmxChannelPresenter m_Presenter;

        /// <summary>
        /// Constructor: Calls its initialization function. 
        /// </summary>
	    public EditDmxChannel()
        {
            // Must run first, because every control field is null until it does, and Translate,
            // the presenter and DisableSlaveContent all touch those controls.
            InitializeComponent();

            // Translates captions on the finished control tree; captions written later, as
            // DisableSlaveContent does, replace the translated text for those controls.
            Translate();
            
            // m_Presenter is null until this assignment completes, so the DimUp and DimDown
            // ValueChanged handlers, which call it, depend on being raised only after the
            // presenter constructor has returned.
            m_Presenter = new EditDmxChannelPresenter(this);

            // The presenter's constructor has just set IsMaster from the gateway mode (master
            // gateway), so a slave gateway's channel gets the reduced layout.
            if (!IsMaster)
            {
                DisableSlaveContent();
            }
        }

        /// <summary>
        /// Disables the slave content.
        /// </summary>
        public void DisableSlaveContent()
        {
            // Hides the init value, dimming, min/max value and dimming response groups, leaving
            // only the channel, switch and KNX object groups.
            groupBox_InitValue.Visible = false;
            groupBox_Dimming.Visible = false;
            groupBox_Value.Visible = false;
            groupBox_AnspAndim.Visible = false;
            // Restacks the switch group directly under the channel group; with the designer sizes
            // that is Y = 3 + 70 = 73 inside the panel instead of 262.
            groupBox_Schalten.Location = new System.Drawing.Point(
                this.groupBox_DmxChannel.Location.X, 
                this.groupBox_DmxChannel.Location.Y + this.groupBox_DmxChannel.Height);
            // The KNX object group follows at Y = 73 + 76 = 149 instead of 508, which closes the
            // gaps left by the hidden groups.
            groupBox_KnxObjects.Location = new System.Drawing.Point(
                this.groupBox_Schalten.Location.X,
                this.groupBox_Schalten.Location.Y + this.groupBox_Schalten.Height);
            // The minimum height drops from the designer's 300 to 100 for the shorter layout,
            // while the width stays at 429.
            this.MinimumSize = new System.Drawing.Size(429, 100);
            // Overwrites the translated captions that Translate set in the constructor, so the
            // slave wording wins for this group and its two labels.
            this.groupBox_Schalten.Text = NotifyHelper.Translate("WERT_IN_SCHALTEN");
            this.label_Wert0.Text = NotifyHelper.Translate("Gui", "EditDmxChannel", "DMX-KNX0");
            this.label_Wert1.Text = NotifyHelper.Translate("Gui", "EditDmxChannel", "DMX-KNX1");
        }

        /// <summary>
        /// Translates the given text collection
        /// </summary>
        /// <param name="eTTTranslatedTextCollection">collection to translate</param>
        /// <returns>the translated collection</returns>
        public ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection eTTTranslatedTextCollection)
        {

            // Uses the shared translator instance, the same one Translate uses for the control
            // captions.
            ETTTranslator eTTTranslator = ETTTranslator.Instance;

            // The namespace key is derived by reflection from this method; the same collection
            // instance is handed over and returned, so the caller's reference reflects whatever
            // the translator applies.
            eTTTranslator.Translate(ETTTranslator.NameSpace(MethodInfo.GetCurrentMethod()),
                                    "EditDmxChannelCollection",
                                    eTTTranslatedTextCollection);

            return eTTTranslatedTextCollection;
        }

        /// <summary>
        /// Sets the given bool value to the slave content (enabled)
        /// </summary>
        /// <param name="p">Enables or Disables the slave content (set by bool)</param>
        public void EnableSlaveObj(bool p)
        {
            // Affects only the dimming and state check boxes; the switch and value check boxes
            // keep their enabled state.
            this.checkBox_Dimming.Enabled = p;
            this.checkBox_State.Enabled = p;
        }

        /// <summary>
        /// Sets the up dimming time to the text_box
        /// </summary>
        /// <param name="p">dimming time up</param>
        public void DimmingTimeUp(string p)
        {
            // Display only: the text box is disabled in the designer, so the user cannot edit the
            // total dimming time.
            this.textBox_DimmingTimeSumUp.Text = p;
        }

        /// <summary>
        /// Sets the down dimming time to the text_box
        /// </summary>
        /// <param name="p">dimming time down</param>
        public void DimmingTimeDown(string p)
        {
            this.textBox_DimmingTimeSumDown.Text = p;
        }

        /// <summary>
        /// Gets the name of the current dmx channel
        /// </summary>
        /// <returns>return the name of the dmx channel</returns>
        public string GetName()
        {
            // Returns the raw text without trimming, so it is an empty string when the box is
            // blank.
            return textBox_Name.Text;
        }

        /// <summary>
        /// Sets the name of the current dmx channel
        /// </summary>
        /// <param name="name">name of the current dmx channel</param>
        public void SetName(string name)
        {
            textBox_Name.Text = name;
        }

        /// <summary>
        /// Gets the 0-bit value of current dmx channel
        /// </summary>
        /// <returns>return the 0-bit value</returns>
        public ushort GetSwitchVal0()
        {
            // The control allows 0..255 with no decimal places, so the decimal-to-ushort cast is
            // exact.
            return (ushort)numericUpDown_Wert0.Value;
        }

        /// <summary>
        /// Sets the 0-bit value of the session
        /// </summary>
        /// <param name="switchVal0">0-bit value of the session</param>
        public void SetSwitchVal0(ushort switchVal0)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for values above its Maximum of
            // 255; a changed value raises ValueChanged, which re-runs UserHintSwitchToValue.
            numericUpDown_Wert0.Value = switchVal0;
        }

        /// <summary>
        /// Gets the 1-bit value of the current dmx channel
        /// </summary>
        /// <returns>return 1-bit value</returns>
        public ushort GetSwitchVal1()
        {
            return (ushort)numericUpDown_Wert1.Value;
        }

        /// <summary>
        /// Sets the 1-bit value of the current dmx channel
        /// </summary>
        /// <param name="switchVal1">1-bit value of the current dmx channel</param>
        public void SetSwitchVal1(ushort switchVal1)
        {
            // Values above 255 throw; a change re-colours the switch pair and may toggle OK.
            numericUpDown_Wert1.Value = switchVal1;
        }

        /// <summary>
        /// Gets the minimum value of the current dmx channel
        /// </summary>
        /// <returns>return the minimum dmx channels</returns>
        public ushort GetMinValue()
        {
            // Range 0..255 with whole numbers, so the cast loses nothing.
            return (ushort)numericUpDown_Min.Value;
        }

        /// <summary>
        /// Sets the minimum number value of the current dmx channel
        /// </summary>
        /// <param name="minValue">minimum number value of the current dmx channel</param>
        public void SetMinValue(ushort minValue)
        {
            // Values above 255 throw; a change raises ValueChanged and re-runs
            // UserHintMinMaxValue.
            numericUpDown_Min.Value = minValue;
        }

        /// <summary>
        /// Gets the maximum value of the current dmx channel
        /// </summary>
        /// <returns>return the maximum value</returns>
        public ushort GetMaxValue()
        {
            // Range 0..255, matching the minimum control.
            return (ushort)numericUpDown_Max.Value;
        }

        /// <summary>
        /// Sets the 1-bit dimm for special channels
        /// </summary>
        /// <param name="dimBehave">dimming behave</param>
        public void SetDimBehave1Bit(string[] dimBehave)
        {
            // AddRange appends, so a second call duplicates the entries; an empty array throws at
            // dimBehave[0]. With duplicates, SelectedItem picks the first matching entry.
            comboBox_Anspr1Bit.Items.AddRange(dimBehave);
            comboBox_Anspr1Bit.SelectedItem = dimBehave[0];
        }

        /// <summary>
        /// Sets the default value from 1-byte behave dimming
        /// </summary>
        /// <param name="dimBehave">dimming behave</param>
        public void SetDimBehave1Byte(string[] dimBehave)
        {
            // Same rules as SetDimBehave1Bit: items are appended, the first entry is selected, and
            // an empty array throws.
            comboBox_Anspr1Byte.Items.AddRange(dimBehave);
            comboBox_Anspr1Byte.SelectedItem = dimBehave[0];
        }

        /// <summary>
        /// Sets the 1-bit value from dimming behave
        /// </summary>
        /// <param name="p">index of the dimming behave</param>
        public void SetDmxSelectedDimBehave1Bit(int p)
        {
            // The index must lie in -1..Count-1, so the items must already be loaded by
            // SetDimBehave1Bit; -1 clears the selection.
            comboBox_Anspr1Bit.SelectedIndex = p;
        }

        ///<summary>
        /// Sets the value from dimming behave
        /// </summary>
        /// <param name="p">index of the dimming behave</param>
        public void SetDmxSelectedDimBehave1Byte(int p)
        {
            // Requires the items from SetDimBehave1Byte; an out-of-range index throws
            // ArgumentOutOfRangeException.
            comboBox_Anspr1Byte.SelectedIndex = p;
        }

        /// <summary>
        /// Gets the value from the session
        /// </summary>
        /// <returns>Returns the value of the session</returns>
        public int GetDimBehave1Bit()
        {
            // Returns -1 when nothing is selected, for example before SetDimBehave1Bit has loaded
            // any items.
            return comboBox_Anspr1Bit.SelectedIndex;
        }

        /// <summary>
        /// Gets the value from the session
        /// </summary>
        /// <returns>Returns the value of the session</returns>
        public int GetDimBehave1Byte()
        {
            // Index into the list loaded by SetDimBehave1Byte, or -1 when nothing is selected.
            return comboBox_Anspr1Byte.SelectedIndex;
        }

        /// <summary>
        /// Sets the maximum number value of the current dmx channel
        /// </summary>
        /// <param name="maxValue">maximum number value of the current dmx channel</param>
        public void SetMaxValue(ushort maxValue)
        {
            // Values above 255 throw; a change re-runs UserHintMinMaxValue.
            numericUpDown_Max.Value = maxValue;
        }

        /// <summary>
        /// Gets the channel number
        /// </summary>
        /// <returns>channel number</returns>
        public ushort GetDmxChannel()
        {
            // The designer limits this control to 1..512, so 0 is never returned.
            return (ushort)numericUpDown_ChNr.Value;
        }

        /// <summary>
        /// Sets the DMX channel
        /// </summary>
        /// <param name="channel">channel to set</param>
        public void SetDmxChannel(ushort channel)
        {
            // Values below 1 or above 512 throw ArgumentOutOfRangeException.
            numericUpDown_ChNr.Value = channel;
        }

        /// <summary>
        /// Gets the DMX channel
        /// </summary>
        /// <returns>channel from gui</returns>
        public string GetDmxChannelType()
        {
            // The combo box is a DropDownList, so Text is the displayed text of the selected item,
            // or empty when nothing is selected.
            return comboBox_Typ.Text;
        }

        /// <summary>
        /// Index into the items loaded by SetDmxChannelType, or -1 when nothing is selected.
        /// </summary>
        public int GetDmxChannelIndex()
        {
            return comboBox_Typ.SelectedIndex;
        }
        /// <summary>
        /// Sets the DMX type
        /// </summary>
        /// <param name="channel">type</param>
        public void SetDmxChannelType(string[] channel)
        {
            // Appends rather than replaces, and selects the first given entry; an empty array
            // throws at channel[0].
            comboBox_Typ.Items.AddRange(channel);
            comboBox_Typ.SelectedItem = channel[0];
        }

        public void ShowNotification(string p)
        {
            // Shows the same string as both message and caption, with a warning icon and only an
            // OK button; the call blocks until the user dismisses the box.
            System.Windows.Forms.MessageBox.Show(p,
                                                 p,
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Sets the string typ of the dmx channel as the selected type
        /// </summary>
        /// <param name="p">string typ the dmx channel</param>
        public void SetDmxSelectedChannelType(string p)
        {
            // Selects the first item equal to p in the list loaded by SetDmxChannelType.
            comboBox_Typ.SelectedItem = p;
        }

        /// <summary>
        /// Sets the type of the dmx channel as index
        /// </summary>
        /// <param name="p">index type of the dmx channel</param>
        public void SetDmxSelectedChannelType(int p)
        {
            // The index must be in -1..Count-1 of the loaded type list, or
            // ArgumentOutOfRangeException is thrown.
            comboBox_Typ.SelectedIndex = p;
        }

        /// <summary>
        /// Calls the function to close the primary form 
        /// </summary>
        public void CloseWindow()
        {
            // Closes the whole top-level form that hosts this control, not just the control, so
            // the control must sit inside a Form.
            Form form_DmxChannel = (Form)this.TopLevelControl;
            form_DmxChannel.Close();
        }

        /// <summary>
        /// Sets the dimmer flag
        /// </summary>
        /// <param name="p">the flag</param>
        public void SetDimmerBool(bool p)
        {
            // Sets the box from code; no handlers are attached to the check boxes here, so nothing
            // else reacts.
            checkBox_Dimming.Checked = p;
        }

        /// <summary>
        /// Sets the switch flag
        /// </summary>
        /// <param name="p">the flag</param>
        public void SetSwitchBool(bool p)
        {
            checkBox_Switch.Checked = p;
        }

        /// <summary>
        /// Sets the status flag
        /// </summary>
        /// <param name="p">the flag</param>
        public void SetStatusBool(bool p)
        {
            checkBox_State.Checked = p;
        }

        /// <summary>
        /// Sets the value flag
        /// </summary>
        /// <param name="p">the flag</param>
        public void SetValueBool(bool p)
        {
            checkBox_Value.Checked = p;
        }

        /// <summary>
        /// Gets the dimmer flag
        /// </summary>
        /// <returns>the flag</returns>
        public bool GetDimmerBool()
        {
            return checkBox_Dimming.Checked;
        }

        /// <summary>
        /// Gets the switch flag
        /// </summary>
        /// <returns>the flag</returns>
        public bool GetSwitchBool()
        {
            return checkBox_Switch.Checked;
        }

        /// <summary>
        /// Gets the value flag
        /// </summary>
        /// <returns>the flag</returns>
        public bool GetValueBool()
        {
            return checkBox_Value.Checked;
        }

        /// <summary>
        /// Gets the status flag
        /// </summary>
        /// <returns>the flag</returns>
        public bool GetStatusBool()
        {
            return checkBox_State.Checked;
        }
        
        /// <summary>
        /// Processes the enter and escape key
        /// </summary>
        /// <param name="msg">window message</param>
        /// <param name="keyData">pressed keys</param>
        /// <returns>true if the key was handled</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is always consumed, even when OK is disabled, so invalid input cannot be saved
            // by pressing Enter and the key never reaches the focused child control.
            if (keyData == Keys.Enter)
            {
                if (btn_Ok.Enabled)
                {
                    // The handler ignores its arguments, so placeholder sender and event objects
                    // are enough.
                    btn_Ok_Click(new object(), new EventArgs());
                }
                
                return true;
            }

            if (keyData == Keys.Escape)
            {
                // Escape always closes the form without calling Save.
                btn_Cancel_Click(new object(), new EventArgs());

                return true;
            }

            // Any other key is reported as not handled here.
            return false;
        }

        /// <summary>
        /// Colors the switch values red by invalid input, otherwise white.
        /// </summary>
        private void UserHintSwitchToValue()
        {
            // The check is strict: Wert0 = 10 with Wert1 = 10 is invalid, while 10 with 11 is
            // valid.
            if (numericUpDown_Wert0.Value < numericUpDown_Wert1.Value)
            {
                numericUpDown_Wert0.BackColor = Color.White;
                numericUpDown_Wert1.BackColor = Color.White;
                // btn_Ok.Enabled is also set by UserHintMinMaxValue, so OK stays disabled while
                // the min and max values are marked red.
                btn_Ok.Enabled = numericUpDown_Min.BackColor != Color.Red;
            }
            else
            {
                // The red colour doubles as the invalid flag that UserHintMinMaxValue reads before
                // it re-enables OK.
                numericUpDown_Wert0.BackColor = Color.Red;
                numericUpDown_Wert1.BackColor = Color.Red;
                btn_Ok.Enabled = false;
            }
        }

        /// <summary>
        /// Colors the min and max values red by invalid input, otherwise white.
        /// </summary>
        private void UserHintMinMaxValue()
        {
            // Also strict: Min 20 with Max 20 turns both red and disables OK; Min 20 with Max 200
            // turns them white.
            if (numericUpDown_Min.Value < numericUpDown_Max.Value)
            {
                numericUpDown_Min.BackColor = Color.White;
                numericUpDown_Max.BackColor = Color.White;
                // Checks only Wert0, because the two switch controls are always coloured together.
                // These checks run only from ValueChanged, so a pair that has never changed keeps
                // its default colour and does not block OK.
                btn_Ok.Enabled = numericUpDown_Wert0.BackColor != Color.Red;
            }
            else
            {
                // The red colour marks the pair invalid, and UserHintSwitchToValue reads it as
                // well.
                numericUpDown_Min.BackColor = Color.Red;
                numericUpDown_Max.BackColor = Color.Red;
                btn_Ok.Enabled = false;
            }
        }

        /// <summary>
        /// Translate all view items
        /// </summary>
        private void Translate()
        {
            // Uses the shared translator singleton.
            ETTTranslator eTTTranslator = ETTTranslator.Instance;

            // Translates the captions of this control and its children under a namespace derived
            // by reflection from this method.
            eTTTranslator.TranslateUserControl(ETTTranslator.NameSpace(MethodInfo.GetCurrentMethod()),
                                               this);
        }

        /// <summary>
        /// Gives the instruction to the presenter to save the data for the program
        /// </summary>
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // Only asks the presenter to save; closing the window, if wanted, is left to the
            // presenter through CloseWindow.
            m_Presenter.Save();
        }

        /// <summary>
        /// Calls the function to close the current window
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Same path that the Escape key takes through ProcessCmdKey.
            CloseWindow();
        }

        /// <summary>
        /// Event calls up and calculates the new ramp for the given dmx flank
        /// </summary>
        private void numericUpDown_DimUp_ValueChanged(object sender, EventArgs e)
        {
            // Both the up and the down step control call the same recalculation, so the presenter
            // recomputes the ramp whichever value changed.
            m_Presenter.CalculateRamp();
        }

        /// <summary>
        /// Event calls dowm and calculates the new ramp for the given dmx flank
        /// </summary>
        private void numericUpDown_DimDown_ValueChanged(object sender, EventArgs e)
        {
            // Same call as for the up control.
            m_Presenter.CalculateRamp();
        }

        /// <summary>
        /// Eventhandling for Switching from 0-Bit to 8-Bit.
        /// </summary>
        private void numericUpDown_Wert0_ValueChanged(object sender, EventArgs e)
        {
            // A change to either switch control re-checks the whole pair.
            UserHintSwitchToValue();
        }

        /// <summary>
        /// Eventhandling for Switching from 0-Bit to 8-Bit.
        /// </summary>
        private void numericUpDown_Wert1_ValueChanged(object sender, EventArgs e)
        {
            // Same check as for Wert0, so the pair's colours always change together.
            UserHintSwitchToValue();
        }

        /// <summary>
        /// Eventhandling for the minimum value
        /// </summary>
        private void numericUpDown_Min_ValueChanged(object sender, EventArgs e)
        {
            // A change to either limit re-checks the whole min/max pair.
            UserHintMinMaxValue();
        }

        /// <summary>
        /// Eventhandling for the maximum value
        /// </summary>
        private void numericUpDown_Max_ValueChanged(object sender, EventArgs e)
        {
            // Same check as for the minimum, so both limit controls share one verdict.
            UserHintMinMaxValue();
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, so the components container is disposed
            // only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal releases the control itself and its child controls, and must run in
            // every case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer container for components that are not controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent()
        {
            this.label_Name = new System.Windows.Forms.Label();
            this.groupBox_DmxChannel = new System.Windows.Forms.GroupBox();
            this.label_Typ = new System.Windows.Forms.Label();
            this.comboBox_Typ = new System.Windows.Forms.ComboBox();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.numericUpDown_ChNr = new System.Windows.Forms.NumericUpDown();
            this.label_ChNr = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.groupBox_Value = new System.Windows.Forms.GroupBox();
            this.numericUpDown_Max = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Min = new System.Windows.Forms.NumericUpDown();
            this.label_Max = new System.Windows.Forms.Label();
            this.label_Min = new System.Windows.Forms.Label();
            this.groupBox_Schalten = new System.Windows.Forms.GroupBox();
            this.numericUpDown_Wert1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Wert0 = new System.Windows.Forms.NumericUpDown();
            this.label_Wert1 = new System.Windows.Forms.Label();
            this.label_Wert0 = new System.Windows.Forms.Label();
            this.groupBox_KnxObjects = new System.Windows.Forms.GroupBox();
            this.checkBox_State = new System.Windows.Forms.CheckBox();
            this.checkBox_Value = new System.Windows.Forms.CheckBox();
            this.checkBox_Dimming = new System.Windows.Forms.CheckBox();
            this.checkBox_Switch = new System.Windows.Forms.CheckBox();
            this.numericUpDown_DimDown = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DimUp = new System.Windows.Forms.NumericUpDown();
            this.groupBox_Dimming = new System.Windows.Forms.GroupBox();
            this.label_DimmzeitGesEinheitDown = new System.Windows.Forms.Label();
            this.textBox_DimmingTimeSumDown = new System.Windows.Forms.TextBox();
            this.textBox_TimeBaseDown = new System.Windows.Forms.TextBox();
            this.label_DimmzeitGesamtAb = new System.Windows.Forms.Label();
            this.label_ZeitZwDimmstufenAb = new System.Windows.Forms.Label();
            this.label_DimmzeitGesEinheitUp = new System.Windows.Forms.Label();
            this.textBox_DimmingTimeSumUp = new System.Windows.Forms.TextBox();
            this.textBox_TimeBaseUp = new System.Windows.Forms.TextBox();
            this.label_DimmzeitGesamtAuf = new System.Windows.Forms.Label();
            this.label_ZeitZwDimmstufenAuf = new System.Windows.Forms.Label();
            this.groupBox_InitValue = new System.Windows.Forms.GroupBox();
            this.numericUpDown_InitValue = new System.Windows.Forms.NumericUpDown();
            this.label_InitValue = new System.Windows.Forms.Label();
            this.groupBox_AnspAndim = new System.Windows.Forms.GroupBox();
            this.comboBox_Anspr1Byte = new System.Windows.Forms.ComboBox();
            this.comboBox_Anspr1Bit = new System.Windows.Forms.ComboBox();
            this.label_1Bit_Schalten = new System.Windows.Forms.Label();
            this.label_1Byte_Helligkeit = new System.Windows.Forms.Label();
            this.panel_AllesOhneButtons = new System.Windows.Forms.Panel();
            this.groupBox_DmxChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ChNr)).BeginInit();
            this.groupBox_Value.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Min)).BeginInit();
            this.groupBox_Schalten.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Wert1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Wert0)).BeginInit();
            this.groupBox_KnxObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DimDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DimUp)).BeginInit();
            this.groupBox_Dimming.SuspendLayout();
            this.groupBox_InitValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_InitValue)).BeginInit();
            this.groupBox_AnspAndim.SuspendLayout();
            this.panel_AllesOhneButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(6, 16);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(63, 13);
            this.label_Name.TabIndex = 0;
            this.label_Name.Text = "label_Name";
            // 
            // groupBox_DmxChannel
            // 
            this.groupBox_DmxChannel.Controls.Add(this.label_Typ);
            this.groupBox_DmxChannel.Controls.Add(this.comboBox_Typ);
            this.groupBox_DmxChannel.Controls.Add(this.textBox_Name);
            this.groupBox_DmxChannel.Controls.Add(this.numericUpDown_ChNr);
            this.groupBox_DmxChannel.Controls.Add(this.label_ChNr);
            this.groupBox_DmxChannel.Controls.Add(this.label_Name);
            this.groupBox_DmxChannel.Location = new System.Drawing.Point(3, 3);
            this.groupBox_DmxChannel.Name = "groupBox_DmxChannel";
            this.groupBox_DmxChannel.Size = new System.Drawing.Size(390, 70);
            this.groupBox_DmxChannel.TabIndex = 0;
            this.groupBox_DmxChannel.TabStop = false;
            this.groupBox_DmxChannel.Text = "groupBox_DmxChannel";
            // 
            // label_Typ
            // 
            this.label_Typ.AutoSize = true;
            this.label_Typ.Location = new System.Drawing.Point(309, 16);
            this.label_Typ.Name = "label_Typ";
            this.label_Typ.Size = new System.Drawing.Size(53, 13);
            this.label_Typ.TabIndex = 11;
            this.label_Typ.Text = "label_Typ";
            // 
            // comboBox_Typ
            // 
            this.comboBox_Typ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Typ.FormattingEnabled = true;
            this.comboBox_Typ.Location = new System.Drawing.Point(312, 31);
            this.comboBox_Typ.Name = "comboBox_Typ";
            this.comboBox_Typ.Size = new System.Drawing.Size(70, 21);
            this.comboBox_Typ.TabIndex = 2;
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(6, 32);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(224, 20);
            this.textBox_Name.TabIndex = 0;
            // 
            // numericUpDown_ChNr
            // 
            this.numericUpDown_ChNr.Location = new System.Drawing.Point(236, 32);
            this.numericUpDown_ChNr.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDown_ChNr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ChNr.Name = "numericUpDown_ChNr";
            this.numericUpDown_ChNr.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_ChNr.TabIndex = 1;
            this.numericUpDown_ChNr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label_ChNr
            // 
            this.label_ChNr.AutoSize = true;
            this.label_ChNr.Location = new System.Drawing.Point(233, 16);
            this.label_ChNr.Name = "label_ChNr";
            this.label_ChNr.Size = new System.Drawing.Size(59, 13);
            this.label_ChNr.TabIndex = 1;
            this.label_ChNr.Text = "label_ChNr";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.Location = new System.Drawing.Point(351, 576);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Ok.Location = new System.Drawing.Point(270, 576);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 4;
            this.btn_Ok.Text = "btn_Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // groupBox_Value
            // 
            this.groupBox_Value.Controls.Add(this.numericUpDown_Max);
            this.groupBox_Value.Controls.Add(this.numericUpDown_Min);
            this.groupBox_Value.Controls.Add(this.label_Max);
            this.groupBox_Value.Controls.Add(this.label_Min);
            this.groupBox_Value.Location = new System.Drawing.Point(3, 344);
            this.groupBox_Value.Name = "groupBox_Value";
            this.groupBox_Value.Size = new System.Drawing.Size(390, 76);
            this.groupBox_Value.TabIndex = 2;
            this.groupBox_Value.TabStop = false;
            this.groupBox_Value.Text = "groupBox_Value";
            // 
            // numericUpDown_Max
            // 
            this.numericUpDown_Max.Location = new System.Drawing.Point(312, 45);
            this.numericUpDown_Max.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_Max.Name = "numericUpDown_Max";
            this.numericUpDown_Max.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Max.TabIndex = 1;
            this.numericUpDown_Max.ValueChanged += new System.EventHandler(this.numericUpDown_Max_ValueChanged);
            // 
            // numericUpDown_Min
            // 
            this.numericUpDown_Min.Location = new System.Drawing.Point(312, 19);
            this.numericUpDown_Min.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_Min.Name = "numericUpDown_Min";
            this.numericUpDown_Min.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Min.TabIndex = 0;
            this.numericUpDown_Min.ValueChanged += new System.EventHandler(this.numericUpDown_Min_ValueChanged);
            // 
            // label_Max
            // 
            this.label_Max.AutoSize = true;
            this.label_Max.Location = new System.Drawing.Point(6, 47);
            this.label_Max.Name = "label_Max";
            this.label_Max.Size = new System.Drawing.Size(55, 13);
            this.label_Max.TabIndex = 1;
            this.label_Max.Text = "label_Max";
            // 
            // label_Min
            // 
            this.label_Min.AutoSize = true;
            this.label_Min.Location = new System.Drawing.Point(6, 21);
            this.label_Min.Name = "label_Min";
            this.label_Min.Size = new System.Drawing.Size(52, 13);
            this.label_Min.TabIndex = 0;
            this.label_Min.Text = "label_Min";
            // 
            // groupBox_Schalten
            // 
            this.groupBox_Schalten.Controls.Add(this.numericUpDown_Wert1);
            this.groupBox_Schalten.Controls.Add(this.numericUpDown_Wert0);
            this.groupBox_Schalten.Controls.Add(this.label_Wert1);
            this.groupBox_Schalten.Controls.Add(this.label_Wert0);
            this.groupBox_Schalten.Location = new System.Drawing.Point(3, 262);
            this.groupBox_Schalten.Name = "groupBox_Schalten";
            this.groupBox_Schalten.Size = new System.Drawing.Size(390, 76);
            this.groupBox_Schalten.TabIndex = 1;
            this.groupBox_Schalten.TabStop = false;
            this.groupBox_Schalten.Text = "groupBox_Schalten";
            // 
            // numericUpDown_Wert1
            // 
            this.numericUpDown_Wert1.Location = new System.Drawing.Point(312, 45);
            this.numericUpDown_Wert1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_Wert1.Name = "numericUpDown_Wert1";
            this.numericUpDown_Wert1.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Wert1.TabIndex = 1;
            this.numericUpDown_Wert1.ValueChanged += new System.EventHandler(this.numericUpDown_Wert1_ValueChanged);
            // 
            // numericUpDown_Wert0
            // 
            this.numericUpDown_Wert0.Location = new System.Drawing.Point(312, 19);
            this.numericUpDown_Wert0.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_Wert0.Name = "numericUpDown_Wert0";
            this.numericUpDown_Wert0.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Wert0.TabIndex = 0;
            this.numericUpDown_Wert0.ValueChanged += new System.EventHandler(this.numericUpDown_Wert0_ValueChanged);
            // 
            // label_Wert1
            // 
            this.label_Wert1.AutoSize = true;
            this.label_Wert1.Location = new System.Drawing.Point(6, 47);
            this.label_Wert1.Name = "label_Wert1";
            this.label_Wert1.Size = new System.Drawing.Size(64, 13);
            this.label_Wert1.TabIndex = 1;
            this.label_Wert1.Text = "label_Wert1";
            // 
            // label_Wert0
            // 
            this.label_Wert0.AutoSize = true;
            this.label_Wert0.Location = new System.Drawing.Point(6, 21);
            this.label_Wert0.Name = "label_Wert0";
            this.label_Wert0.Size = new System.Drawing.Size(64, 13);
            this.label_Wert0.TabIndex = 0;
            this.label_Wert0.Text = "label_Wert0";
            // 
            // groupBox_KnxObjects
            // 
            this.groupBox_KnxObjects.Controls.Add(this.checkBox_State);
            this.groupBox_KnxObjects.Controls.Add(this.checkBox_Value);
            this.groupBox_KnxObjects.Controls.Add(this.checkBox_Dimming);
            this.groupBox_KnxObjects.Controls.Add(this.checkBox_Switch);
            this.groupBox_KnxObjects.Location = new System.Drawing.Point(3, 508);
            this.groupBox_KnxObjects.Name = "groupBox_KnxObjects";
            this.groupBox_KnxObjects.Size = new System.Drawing.Size(390, 51);
            this.groupBox_KnxObjects.TabIndex = 3;
            this.groupBox_KnxObjects.TabStop = false;
            this.groupBox_KnxObjects.Text = "groupBox_KnxObjects";
            // 
            // checkBox_State
            // 
            this.checkBox_State.AutoSize = true;
            this.checkBox_State.Location = new System.Drawing.Point(277, 19);
            this.checkBox_State.Name = "checkBox_State";
            this.checkBox_State.Size = new System.Drawing.Size(105, 17);
            this.checkBox_State.TabIndex = 3;
            this.checkBox_State.Text = "checkBox_State";
            this.checkBox_State.UseVisualStyleBackColor = true;
            // 
            // checkBox_Value
            // 
            this.checkBox_Value.AutoSize = true;
            this.checkBox_Value.Location = new System.Drawing.Point(193, 19);
            this.checkBox_Value.Name = "checkBox_Value";
            this.checkBox_Value.Size = new System.Drawing.Size(107, 17);
            this.checkBox_Value.TabIndex = 2;
            this.checkBox_Value.Text = "checkBox_Value";
            this.checkBox_Value.UseVisualStyleBackColor = true;
            // 
            // checkBox_Dimming
            // 
            this.checkBox_Dimming.AutoSize = true;
            this.checkBox_Dimming.Location = new System.Drawing.Point(98, 19);
            this.checkBox_Dimming.Name = "checkBox_Dimming";
            this.checkBox_Dimming.Size = new System.Drawing.Size(120, 17);
            this.checkBox_Dimming.TabIndex = 1;
            this.checkBox_Dimming.Text = "checkBox_Dimming";
            this.checkBox_Dimming.UseVisualStyleBackColor = true;
            // 
            // checkBox_Switch
            // 
            this.checkBox_Switch.AutoSize = true;
            this.checkBox_Switch.Location = new System.Drawing.Point(6, 19);
            this.checkBox_Switch.Name = "checkBox_Switch";
            this.checkBox_Switch.Size = new System.Drawing.Size(112, 17);
            this.checkBox_Switch.TabIndex = 0;
            this.checkBox_Switch.Text = "checkBox_Switch";
            this.checkBox_Switch.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_DimDown
            // 
            this.numericUpDown_DimDown.Location = new System.Drawing.Point(312, 68);
            this.numericUpDown_DimDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_DimDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DimDown.Name = "numericUpDown_DimDown";
            this.numericUpDown_DimDown.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_DimDown.TabIndex = 1;
            this.numericUpDown_DimDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DimDown.ValueChanged += new System.EventHandler(this.numericUpDown_DimDown_ValueChanged);
            // 
            // numericUpDown_DimUp
            // 
            this.numericUpDown_DimUp.Location = new System.Drawing.Point(312, 17);
            this.numericUpDown_DimUp.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_DimUp.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DimUp.Name = "numericUpDown_DimUp";
            this.numericUpDown_DimUp.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_DimUp.TabIndex = 0;
            this.numericUpDown_DimUp.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DimUp.ValueChanged += new System.EventHandler(this.numericUpDown_DimUp_ValueChanged);
            // 
            // groupBox_Dimming
            // 
            this.groupBox_Dimming.Controls.Add(this.numericUpDown_DimDown);
            this.groupBox_Dimming.Controls.Add(this.label_DimmzeitGesEinheitDown);
            this.groupBox_Dimming.Controls.Add(this.textBox_DimmingTimeSumDown);
            this.groupBox_Dimming.Controls.Add(this.textBox_TimeBaseDown);
            this.groupBox_Dimming.Controls.Add(this.label_DimmzeitGesamtAb);
            this.groupBox_Dimming.Controls.Add(this.label_ZeitZwDimmstufenAb);
            this.groupBox_Dimming.Controls.Add(this.label_DimmzeitGesEinheitUp);
            this.groupBox_Dimming.Controls.Add(this.textBox_DimmingTimeSumUp);
            this.groupBox_Dimming.Controls.Add(this.textBox_TimeBaseUp);
            this.groupBox_Dimming.Controls.Add(this.label_DimmzeitGesamtAuf);
            this.groupBox_Dimming.Controls.Add(this.numericUpDown_DimUp);
            this.groupBox_Dimming.Controls.Add(this.label_ZeitZwDimmstufenAuf);
            this.groupBox_Dimming.Location = new System.Drawing.Point(3, 132);
            this.groupBox_Dimming.Name = "groupBox_Dimming";
            this.groupBox_Dimming.Size = new System.Drawing.Size(390, 124);
            this.groupBox_Dimming.TabIndex = 6;
            this.groupBox_Dimming.TabStop = false;
            this.groupBox_Dimming.Text = "groupBox_Dimming";
            // 
            // label_DimmzeitGesEinheitDown
            // 
            this.label_DimmzeitGesEinheitDown.AutoSize = true;
            this.label_DimmzeitGesEinheitDown.Location = new System.Drawing.Point(220, 97);
            this.label_DimmzeitGesEinheitDown.Name = "label_DimmzeitGesEinheitDown";
            this.label_DimmzeitGesEinheitDown.Size = new System.Drawing.Size(156, 13);
            this.label_DimmzeitGesEinheitDown.TabIndex = 20;
            this.label_DimmzeitGesEinheitDown.Text = "label_DimmzeitGesEinheitDown";
            // 
            // textBox_DimmingTimeSumDown
            // 
            this.textBox_DimmingTimeSumDown.Enabled = false;
            this.textBox_DimmingTimeSumDown.Location = new System.Drawing.Point(312, 94);
            this.textBox_DimmingTimeSumDown.Name = "textBox_DimmingTimeSumDown";
            this.textBox_DimmingTimeSumDown.Size = new System.Drawing.Size(70, 20);
            this.textBox_DimmingTimeSumDown.TabIndex = 19;
            // 
            // textBox_TimeBaseDown
            // 
            this.textBox_TimeBaseDown.Enabled = false;
            this.textBox_TimeBaseDown.Location = new System.Drawing.Point(276, 67);
            this.textBox_TimeBaseDown.Name = "textBox_TimeBaseDown";
            this.textBox_TimeBaseDown.Size = new System.Drawing.Size(30, 20);
            this.textBox_TimeBaseDown.TabIndex = 18;
            // 
            // label_DimmzeitGesamtAb
            // 
            this.label_DimmzeitGesamtAb.AutoSize = true;
            this.label_DimmzeitGesamtAb.Location = new System.Drawing.Point(6, 97);
            this.label_DimmzeitGesamtAb.Name = "label_DimmzeitGesamtAb";
            this.label_DimmzeitGesamtAb.Size = new System.Drawing.Size(126, 13);
            this.label_DimmzeitGesamtAb.TabIndex = 17;
            this.label_DimmzeitGesamtAb.Text = "label_DimmzeitGesamtAb";
            // 
            // label_ZeitZwDimmstufenAb
            // 
            this.label_ZeitZwDimmstufenAb.AutoSize = true;
            this.label_ZeitZwDimmstufenAb.Location = new System.Drawing.Point(6, 70);
            this.label_ZeitZwDimmstufenAb.Name = "label_ZeitZwDimmstufenAb";
            this.label_ZeitZwDimmstufenAb.Size = new System.Drawing.Size(136, 13);
            this.label_ZeitZwDimmstufenAb.TabIndex = 16;
            this.label_ZeitZwDimmstufenAb.Text = "label_ZeitZwDimmstufenAb";
            // 
            // label_DimmzeitGesEinheitUp
            // 
            this.label_DimmzeitGesEinheitUp.AutoSize = true;
            this.label_DimmzeitGesEinheitUp.Location = new System.Drawing.Point(220, 45);
            this.label_DimmzeitGesEinheitUp.Name = "label_DimmzeitGesEinheitUp";
            this.label_DimmzeitGesEinheitUp.Size = new System.Drawing.Size(142, 13);
            this.label_DimmzeitGesEinheitUp.TabIndex = 14;
            this.label_DimmzeitGesEinheitUp.Text = "label_DimmzeitGesEinheitUp";
            // 
            // textBox_DimmingTimeSumUp
            // 
            this.textBox_DimmingTimeSumUp.Enabled = false;
            this.textBox_DimmingTimeSumUp.Location = new System.Drawing.Point(312, 42);
            this.textBox_DimmingTimeSumUp.Name = "textBox_DimmingTimeSumUp";
            this.textBox_DimmingTimeSumUp.Size = new System.Drawing.Size(70, 20);
            this.textBox_DimmingTimeSumUp.TabIndex = 13;
            // 
            // textBox_TimeBaseUp
            // 
            this.textBox_TimeBaseUp.Enabled = false;
            this.textBox_TimeBaseUp.Location = new System.Drawing.Point(276, 17);
            this.textBox_TimeBaseUp.Name = "textBox_TimeBaseUp";
            this.textBox_TimeBaseUp.Size = new System.Drawing.Size(30, 20);
            this.textBox_TimeBaseUp.TabIndex = 12;
            // 
            // label_DimmzeitGesamtAuf
            // 
            this.label_DimmzeitGesamtAuf.AutoSize = true;
            this.label_DimmzeitGesamtAuf.Location = new System.Drawing.Point(6, 45);
            this.label_DimmzeitGesamtAuf.Name = "label_DimmzeitGesamtAuf";
            this.label_DimmzeitGesamtAuf.Size = new System.Drawing.Size(129, 13);
            this.label_DimmzeitGesamtAuf.TabIndex = 3;
            this.label_DimmzeitGesamtAuf.Text = "label_DimmzeitGesamtAuf";
            // 
            // label_ZeitZwDimmstufenAuf
            // 
            this.label_ZeitZwDimmstufenAuf.AutoSize = true;
            this.label_ZeitZwDimmstufenAuf.Location = new System.Drawing.Point(6, 20);
            this.label_ZeitZwDimmstufenAuf.Name = "label_ZeitZwDimmstufenAuf";
            this.label_ZeitZwDimmstufenAuf.Size = new System.Drawing.Size(139, 13);
            this.label_ZeitZwDimmstufenAuf.TabIndex = 2;
            this.label_ZeitZwDimmstufenAuf.Text = "label_ZeitZwDimmstufenAuf";
            // 
            // groupBox_InitValue
            // 
            this.groupBox_InitValue.Controls.Add(this.numericUpDown_InitValue);
            this.groupBox_InitValue.Controls.Add(this.label_InitValue);
            this.groupBox_InitValue.Location = new System.Drawing.Point(3, 79);
            this.groupBox_InitValue.Name = "groupBox_InitValue";
            this.groupBox_InitValue.Size = new System.Drawing.Size(390, 47);
            this.groupBox_InitValue.TabIndex = 7;
            this.groupBox_InitValue.TabStop = false;
            this.groupBox_InitValue.Text = "groupBox_InitValue";
            // 
            // numericUpDown_InitValue
            // 
            this.numericUpDown_InitValue.Location = new System.Drawing.Point(312, 19);
            this.numericUpDown_InitValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_InitValue.Name = "numericUpDown_InitValue";
            this.numericUpDown_InitValue.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_InitValue.TabIndex = 0;
            // 
            // label_InitValue
            // 
            this.label_InitValue.AutoSize = true;
            this.label_InitValue.Location = new System.Drawing.Point(6, 21);
            this.label_InitValue.Name = "label_InitValue";
            this.label_InitValue.Size = new System.Drawing.Size(76, 13);
            this.label_InitValue.TabIndex = 2;
            this.label_InitValue.Text = "label_InitValue";
            // 
            // groupBox_AnspAndim
            // 
            this.groupBox_AnspAndim.Controls.Add(this.comboBox_Anspr1Byte);
            this.groupBox_AnspAndim.Controls.Add(this.comboBox_Anspr1Bit);
            this.groupBox_AnspAndim.Controls.Add(this.label_1Bit_Schalten);
            this.groupBox_AnspAndim.Controls.Add(this.label_1Byte_Helligkeit);
            this.groupBox_AnspAndim.Location = new System.Drawing.Point(3, 426);
            this.groupBox_AnspAndim.Name = "groupBox_AnspAndim";
            this.groupBox_AnspAndim.Size = new System.Drawing.Size(390, 76);
            this.groupBox_AnspAndim.TabIndex = 3;
            this.groupBox_AnspAndim.TabStop = false;
            this.groupBox_AnspAndim.Text = "groupBox_AnspAndim";
            // 
            // comboBox_Anspr1Byte
            // 
            this.comboBox_Anspr1Byte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Anspr1Byte.FormattingEnabled = true;
            this.comboBox_Anspr1Byte.Location = new System.Drawing.Point(302, 49);
            this.comboBox_Anspr1Byte.Name = "comboBox_Anspr1Byte";
            this.comboBox_Anspr1Byte.Size = new System.Drawing.Size(80, 21);
            this.comboBox_Anspr1Byte.TabIndex = 3;
            // 
            // comboBox_Anspr1Bit
            // 
            this.comboBox_Anspr1Bit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Anspr1Bit.FormattingEnabled = true;
            this.comboBox_Anspr1Bit.Location = new System.Drawing.Point(302, 19);
            this.comboBox_Anspr1Bit.Name = "comboBox_Anspr1Bit";
            this.comboBox_Anspr1Bit.Size = new System.Drawing.Size(80, 21);
            this.comboBox_Anspr1Bit.TabIndex = 2;
            // 
            // label_1Bit_Schalten
            // 
            this.label_1Bit_Schalten.AutoSize = true;
            this.label_1Bit_Schalten.Location = new System.Drawing.Point(6, 22);
            this.label_1Bit_Schalten.Name = "label_1Bit_Schalten";
            this.label_1Bit_Schalten.Size = new System.Drawing.Size(101, 13);
            this.label_1Bit_Schalten.TabIndex = 1;
            this.label_1Bit_Schalten.Text = "label_1Bit_Schalten";
            // 
            // label_1Byte_Helligkeit
            // 
            this.label_1Byte_Helligkeit.AutoSize = true;
            this.label_1Byte_Helligkeit.Location = new System.Drawing.Point(6, 52);
            this.label_1Byte_Helligkeit.Name = "label_1Byte_Helligkeit";
            this.label_1Byte_Helligkeit.Size = new System.Drawing.Size(111, 13);
            this.label_1Byte_Helligkeit.TabIndex = 0;
            this.label_1Byte_Helligkeit.Text = "label_1Byte_Helligkeit";
            // 
            // panel_AllesOhneButtons
            // 
            this.panel_AllesOhneButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_AllesOhneButtons.AutoScroll = true;
            this.panel_AllesOhneButtons.BackColor = System.Drawing.SystemColors.Control;
            this.panel_AllesOhneButtons.Controls.Add(this.groupBox_DmxChannel);
            this.panel_AllesOhneButtons.Controls.Add(this.groupBox_AnspAndim);
            this.panel_AllesOhneButtons.Controls.Add(this.groupBox_Value);
            this.panel_AllesOhneButtons.Controls.Add(this.groupBox_InitValue);
            this.panel_AllesOhneButtons.Controls.Add(this.groupBox_Schalten);
            this.panel_AllesOhneButtons.Controls.Add(this.groupBox_Dimming);
            this.panel_AllesOhneButtons.Controls.Add(this.groupBox_KnxObjects);
            this.panel_AllesOhneButtons.Location = new System.Drawing.Point(3, 3);
            this.panel_AllesOhneButtons.Name = "panel_AllesOhneButtons";
            this.panel_AllesOhneButtons.Size = new System.Drawing.Size(423, 567);
            this.panel_AllesOhneButtons.TabIndex = 2;
            // 
            // EditDmxChannel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_AllesOhneButtons);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Ok);
            this.MinimumSize = new System.Drawing.Size(429, 300);
            this.Name = "EditDmxChannel";
            this.Size = new System.Drawing.Size(429, 602);
            this.groupBox_DmxChannel.ResumeLayout(false);
            this.groupBox_DmxChannel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ChNr)).EndInit();
            this.groupBox_Value.ResumeLayout(false);
            this.groupBox_Value.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Min)).EndInit();
            this.groupBox_Schalten.ResumeLayout(false);
            this.groupBox_Schalten.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Wert1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Wert0)).EndInit();
            this.groupBox_KnxObjects.ResumeLayout(false);
            this.groupBox_KnxObjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DimDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DimUp)).EndInit();
            this.groupBox_Dimming.ResumeLayout(false);
            this.groupBox_Dimming.PerformLayout();
            this.groupBox_InitValue.ResumeLayout(false);
            this.groupBox_InitValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_InitValue)).EndInit();
            this.groupBox_AnspAndim.ResumeLayout(false);
            this.groupBox_AnspAndim.PerformLayout();
            this.panel_AllesOhneButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls; the view methods above read and write them, and
        /// DisableSlaveContent hides or moves the group boxes.
        /// </summary>
        private System.Windows.Forms.Label label_Name;
        private System.Windows.Forms.GroupBox groupBox_DmxChannel;
        private System.Windows.Forms.Label label_ChNr;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.NumericUpDown numericUpDown_ChNr;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.GroupBox groupBox_Value;
        private System.Windows.Forms.NumericUpDown numericUpDown_Max;
        private System.Windows.Forms.NumericUpDown numericUpDown_Min;
        private System.Windows.Forms.Label label_Max;
        private System.Windows.Forms.Label label_Min;
        private System.Windows.Forms.ComboBox comboBox_Typ;
        private System.Windows.Forms.Label label_Typ;
        /// <summary>
        /// This switch group and the KNX object group are the only groups that DisableSlaveContent
        /// moves.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox_Schalten;
        private System.Windows.Forms.NumericUpDown numericUpDown_Wert1;
        private System.Windows.Forms.NumericUpDown numericUpDown_Wert0;
        private System.Windows.Forms.Label label_Wert1;
        private System.Windows.Forms.Label label_Wert0;
        private System.Windows.Forms.GroupBox groupBox_KnxObjects;
        private System.Windows.Forms.CheckBox checkBox_State;
        private System.Windows.Forms.CheckBox checkBox_Value;
        private System.Windows.Forms.CheckBox checkBox_Dimming;
        private System.Windows.Forms.CheckBox checkBox_Switch;
        private System.Windows.Forms.NumericUpDown numericUpDown_DimDown;
        private System.Windows.Forms.NumericUpDown numericUpDown_DimUp;
        private System.Windows.Forms.GroupBox groupBox_Dimming;
        private System.Windows.Forms.Label label_ZeitZwDimmstufenAuf;
        private System.Windows.Forms.GroupBox groupBox_InitValue;
        private System.Windows.Forms.NumericUpDown numericUpDown_InitValue;
        private System.Windows.Forms.Label label_InitValue;
        private System.Windows.Forms.Label label_DimmzeitGesamtAuf;
        private System.Windows.Forms.TextBox textBox_DimmingTimeSumUp;
        private System.Windows.Forms.TextBox textBox_TimeBaseUp;
        private System.Windows.Forms.Label label_DimmzeitGesEinheitDown;
        private System.Windows.Forms.TextBox textBox_DimmingTimeSumDown;
        private System.Windows.Forms.TextBox textBox_TimeBaseDown;
        private System.Windows.Forms.Label label_DimmzeitGesamtAb;
        private System.Windows.Forms.Label label_ZeitZwDimmstufenAb;
        private System.Windows.Forms.Label label_DimmzeitGesEinheitUp;
        private System.Windows.Forms.GroupBox groupBox_AnspAndim;
        private System.Windows.Forms.ComboBox comboBox_Anspr1Byte;
        private System.Windows.Forms.ComboBox comboBox_Anspr1Bit;
        private System.Windows.Forms.Label label_1Bit_Schalten;
        private System.Windows.Forms.Label label_1Byte_Helligkeit;
        /// <summary>
        /// Holds all seven group boxes, scrolls when they exceed its height, and is anchored on all
        /// sides, while OK and Cancel sit outside it anchored to the bottom right.
        /// </summary>
        private System.Windows.Forms.Panel panel_AllesOhneButtons;

        /// <summary>
        /// Gets the state of the dimming flank of the channel for the DMX import.
        /// </summary>
        public ushort DimUp
        {
            get
            {
                // The range is 1..255, so the returned value is never 0.
                return (ushort)numericUpDown_DimUp.Value;
            }
            set
            {
                // Values outside 1..255 throw; a changed value raises ValueChanged, which calls
                // CalculateRamp on the presenter.
                numericUpDown_DimUp.Value = value;
            }
        }

        /// <summary>
        /// Gets the state of the dimming flank of the channel for the DMX import.
        /// </summary>
        public ushort DimDown
        {
            get
            {
                // The range is 1..255, so the returned value is never 0.
                return (ushort)numericUpDown_DimDown.Value;
            }
            set
            {
                // Values outside 1..255 throw; a change triggers the same ramp recalculation as
                // DimUp.
                numericUpDown_DimDown.Value = value;
            }
        }

        /// <summary>
        /// Gets the Init value from the current dmx channel
        /// </summary>
        public ushort InitValue
        {
            get
            {
                // Range 0..255; this control is hidden in the slave layout but still readable.
                return (ushort)numericUpDown_InitValue.Value;
            }
            set
            {
                // Values above 255 throw ArgumentOutOfRangeException; no handler reacts to this
                // control.
                numericUpDown_InitValue.Value = value;
            }
        }

        /// <summary>
        /// Gets and Sets the information about master and slave
        /// </summary>
        public bool IsMaster { get; set; }

        /// <summary>
        /// Gets or sets the ramp time base
        /// </summary>
        public string RampTimeBase
        {
            get {
                // Reads only the up box; the two boxes match only when written through this
                // setter, since both are disabled for user input.
                return this.textBox_TimeBaseUp.Text;
            }
            set {
                // Writes both the down and the up time base boxes, so the two dimming directions
                // always show the same base.
                this.textBox_TimeBaseDown.Text = value;
                this.textBox_TimeBaseUp.Text = value;
            }
        }
        #endregion
    }
}
