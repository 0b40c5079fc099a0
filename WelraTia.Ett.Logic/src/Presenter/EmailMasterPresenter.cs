/*
 * Edits five e-mail events, each of which ties a KNX group address, a compare value, an operation
 * and an optional e-mail setting together. The constructor fills the mail combo box and runs Init,
 * which pushes the stored events into the view through SetTextBox and SetValue. While the dialog
 * is open, SetTextBox and EraseGroupAddress record the chosen address per slot in m_KnxAddresses
 * and adjust that slot's numeric range to the address's Dpt. Save then copies those addresses,
 * together with the view's operations, mail indices and values, back into the EMailMasterEvents
 * array and notifies the DataConnector. Mail indices use 0 for none and n for EMailSettingArray[n
 * - 1].
 */
using System;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.Logic.Presenter
{
    public class EmailMasterPresenter
    {
        private IEmailMaster m_View;

        private MainLogic m_MainLogic;
        private DataConnector m_DCon;
        /// <summary>
        /// Holds the current address for each slot, indexed by text box number minus one. A slot
        /// that neither SetTextBox nor EraseGroupAddress has set stays null, and Save writes that
        /// null back.
        /// </summary>
        private KnxAddressData[] m_KnxAddresses;

        public EmailMasterPresenter(IEmailMaster view)
        {
            m_View = view;
            m_MainLogic = MainLogic.GetInstance as MainLogic;
            m_DCon = DataConnector.GetInstance();
            // The combo box entries are filled before Init assigns the selected mail indices.
            m_View.ComboboxEMail = this.TranslateArray(Enum.GetNames(typeof(EmailTypes)));
            m_KnxAddresses = new KnxAddressData[5];

            Init();
        }

        private string[] TranslateArray(string[] inArray)
        {
            for (int i = 0; i < inArray.Length; i++)
            {
                inArray[i] = NotifyHelper.Translate(inArray[i]);
            }

            return inArray;
        }

        /// <summary>
        /// Performs no check and always reports success.
        /// </summary>
        public bool CheckConsistancy()
        {
            return true;
        }

        public bool Save()
        {
            EMailMasterEvents[] evt = m_DCon.GetDataRoot().EMailDatas.EMailMasterEventsArray;
            EMailSettings[] mails = m_DCon.GetDataRoot().EMailDatas.EMailSettingArray;

            // The five slots are fixed, so evt and the view arrays must hold at least five
            // entries.
            for (int i = 0; i < 5; i++)
            {
                evt[i].Address = m_KnxAddresses[i];
                // The view's integer selection is cast straight to BoolElement, so the combo index
                // must match the enum's numeric values. Init does the reverse cast.
                evt[i].Operation = (BoolElement)m_View.Operations[i];
                if (m_View.Mail[i] == 0)
                {
                    evt[i].Mail = null;
                }
                else
                {
                    // Same index shift as in Init: a view value of 3 stores mails[2].
                    evt[i].Mail = mails[m_View.Mail[i] - 1];
                }
            }

            // Each value is read from its own numeric field, because the view exposes the five
            // fields as separate properties.
            evt[0].Value = m_View.NumericUpDown1Value;
            evt[1].Value = m_View.NumericUpDown2Value;
            evt[2].Value = m_View.NumericUpDown3Value;
            evt[3].Value = m_View.NumericUpDown4Value;
            evt[4].Value = m_View.NumericUpDown5Value;

            m_DCon.EmailDataSaved();

            return true;
        }

        /// <summary>
        /// Called with a boxed KnxAddressData and a 1-based slot number. The cast throws if the
        /// object is of another type.
        /// </summary>
        public void SetTextBox(object addressAsObject, int textBoxNumber)
        {
            KnxAddressData address = (KnxAddressData)addressAsObject;

            // The range text and the maximum both come from the Dpt. For example, a Dimmer address
            // gives "0..15" and 15.
            string allowText = this.CreateAllowText(address.Dpt);
            int maxNumeric = this.CalculateMax(address.Dpt);

            // The address is stored before the switch runs. A slot number outside 1..5 therefore
            // throws here and never reaches the default branch.
            m_KnxAddresses[textBoxNumber - 1] = address;

            switch (textBoxNumber)
            {
                case 1:
                    {
                        m_View.Value1AllowedText = allowText;
                        m_View.NumericUpDown1Min = 0;
                        m_View.NumericUpDown1Max = maxNumeric;
                        m_View.NumericUpDown1Enabled = true;
                        // Address 0 counts as no address and leaves the box empty. Any other value
                        // is formatted according to the current group address mode.
                        m_View.Address1 = (address.Address == 0) ? string.Empty : AddressCalc.AddressAsString((int)m_MainLogic.GrpAddrMode, address.Address);
                        break;
                    }
                case 2:
                    {
                        m_View.Value2AllowedText = allowText;
                        m_View.NumericUpDown2Min = 0;
                        m_View.NumericUpDown2Max = maxNumeric;
                        m_View.NumericUpDown2Enabled = true;
                        m_View.Address2 = (address.Address == 0) ? string.Empty : AddressCalc.AddressAsString((int)m_MainLogic.GrpAddrMode, address.Address);
                        break;
                    }
                case 3:
                    {
                        m_View.Value3AllowedText = allowText;
                        m_View.NumericUpDown3Min = 0;
                        m_View.NumericUpDown3Max = maxNumeric;
                        m_View.NumericUpDown3Enabled = true;
                        m_View.Address3 = (address.Address == 0) ? string.Empty : AddressCalc.AddressAsString((int)m_MainLogic.GrpAddrMode, address.Address);
                        break;
                    }
                case 4:
                    {
                        m_View.Value4AllowedText = allowText;
                        m_View.NumericUpDown4Min = 0;
                        m_View.NumericUpDown4Max = maxNumeric;
                        m_View.NumericUpDown4Enabled = true;
                        m_View.Address4 = (address.Address == 0) ? string.Empty : AddressCalc.AddressAsString((int)m_MainLogic.GrpAddrMode, address.Address);
                        break;
                    }
                case 5:
                    {
                        m_View.Value5AllowedText = allowText;
                        m_View.NumericUpDown5Min = 0;
                        m_View.NumericUpDown5Max = maxNumeric;
                        m_View.NumericUpDown5Enabled = true;
                        m_View.Address5 = (address.Address == 0) ? string.Empty : AddressCalc.AddressAsString((int)m_MainLogic.GrpAddrMode, address.Address);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets a slot to a fresh, empty KnxAddressData rather than null, so Save stores an empty
        /// address object. The value range falls back to the Wert range 0..255, while the address
        /// text and the enabled state stay as they were.
        /// </summary>
        public void EraseGroupAddress(int textBoxNumber)
        {
            m_KnxAddresses[textBoxNumber - 1] = new KnxAddressData();
            string allowText = this.CreateAllowText(Dpt.Wert);

            switch (textBoxNumber)
            {
                case 1:
                    {
                        m_View.NumericUpDown1Max = this.CalculateMax(Dpt.Wert);
                        m_View.Value1AllowedText = allowText;
                        break;
                    }
                case 2:
                    {
                        m_View.NumericUpDown2Max = this.CalculateMax(Dpt.Wert);
                        m_View.Value2AllowedText = allowText;
                        break;
                    }
                case 3:
                    {
                        m_View.NumericUpDown3Max = this.CalculateMax(Dpt.Wert);
                        m_View.Value3AllowedText = allowText;
                        break;
                    }
                case 4:
                    {
                        m_View.NumericUpDown4Max = this.CalculateMax(Dpt.Wert);
                        m_View.Value4AllowedText = allowText;
                        break;
                    }
                case 5:
                    {
                        m_View.NumericUpDown5Max = this.CalculateMax(Dpt.Wert);
                        m_View.Value5AllowedText = allowText;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the stored value of event i into its numeric field; i is 0-based. A value of 0 or
        /// below leaves the field untouched. Larger values are clamped to the Dpt maximum, so 200
        /// on a Dimmer address shows as 15.
        /// </summary>
        private void SetValue(int i, EMailMasterEvents[] events)
        {
            if (events[i].Value > 0)
            {
                int curValue;
                if (events[i].Value <= this.CalculateMax(events[i].Address.Dpt))
                {
                    curValue = events[i].Value;
                }
                else
                {
                    curValue = this.CalculateMax(events[i].Address.Dpt);
                }
                switch (i)
                {
                    case 0:
                        {
                            m_View.NumericUpDown1Value = curValue;
                            break;
                        }
                    case 1:
                        {
                            m_View.NumericUpDown2Value = curValue;
                            break;
                        }
                    case 2:
                        {
                            m_View.NumericUpDown3Value = curValue;
                            break;
                        }
                    case 3:
                        {
                            m_View.NumericUpDown4Value = curValue;
                            break;
                        }
                    case 4:
                        {
                            m_View.NumericUpDown5Value = curValue;
                            break;
                        }

                    default:
                        break;
                }
            }
        }

        private void Init()
        {
            EMailData data = m_DCon.GetDataRoot().EMailDatas;
            EMailSettings[] mails = data.EMailSettingArray;
            EMailMasterEvents[] evt = data.EMailMasterEventsArray;

            int[] indexMails = new int[5];
            int[] operations = new int[5];

            for (int i = 0; i < evt.Length; i++)
            {
                if (evt[i].Address != null)
                {
                    // SetTextBox runs before SetValue, so the slot's range is already set on the
                    // view when SetValue writes the value.
                    this.SetTextBox(evt[i].Address, i + 1);
                }
                this.SetValue(i, evt);

                // The operation is stored as its integer value, which mirrors the BoolElement cast
                // in Save.
                operations[i] = (int)evt[i].Operation;

                // No mail, or a mail that matches none of the settings, leaves the index at 0. A
                // match at mails[j] is shown as j + 1.
                if (evt[i].Mail != null)
                {
                    for (int j = 0; j < mails.Length; j++)
                    {
                        if (evt[i].Mail == mails[j])
                        {
                            indexMails[i] = j + 1;
                        }
                    }
                }
            }

            m_View.Operations = operations;
            m_View.Mail = indexMails;
        }

        /// <summary>
        /// Gives the largest allowed value per Dpt: 15 for Dimmer, 1 for Schalter and 255 for Wert.
        /// The two string types and any other value give 0, which limits those fields to 0.
        /// </summary>
        private int CalculateMax(Dpt dpt)
        {
            int returnValue = 0;

            switch (dpt)
            {
                case Dpt.Dimmer:
                    returnValue = 15;
                    break;
                case Dpt.Schalter:
                    returnValue = 1;
                    break;
                case Dpt.Wert:
                    returnValue = 255;
                    break;
                case Dpt.sTrTyp2Byte:
                    break;
                case Dpt.sTrTyp14Byte:
                    break;
                default:
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Gives the range hint that matches CalculateMax. String types and unknown Dpt values give
        /// an empty text, and sTrTyp14Byte falls through to default.
        /// </summary>
        private string CreateAllowText(Dpt dpt)
        {
            string allowText = string.Empty;

            switch (dpt)
            {
                case Dpt.Dimmer:
                    allowText = "0..15";
                    break;
                case Dpt.Schalter:
                    allowText = "0..1";
                    break;
                case Dpt.Wert:
                    allowText = "0..255";
                    break;
                case Dpt.sTrTyp2Byte:
                    break;
                case Dpt.sTrTyp14Byte:

                default:
                    break;
            }

            return allowText;
        }
    }
}
