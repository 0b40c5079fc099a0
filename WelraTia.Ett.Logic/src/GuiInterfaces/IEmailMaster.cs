/*
 * Declares a master e-mail view with five slots. Each slot has an address, an allowed-text string
 * and a numeric spinner with enabled flag, min, max and value. An e-mail options array, plus
 * Operations and Mail int arrays, complete the contract.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEmailMaster
    {
        string Address1 { get; set; }

        string Address2 { get; set; }

        string Address3 { get; set; }

        string Address4 { get; set; }

        string Address5 { get; set; }

        string Value1AllowedText { get; set; }

        string Value2AllowedText { get; set; }

        string Value3AllowedText { get; set; }

        string Value4AllowedText { get; set; }

        string Value5AllowedText { get; set; }

        bool NumericUpDown1Enabled { get; set; }

        bool NumericUpDown2Enabled { get; set; }

        bool NumericUpDown3Enabled { get; set; }

        bool NumericUpDown4Enabled { get; set; }

        bool NumericUpDown5Enabled { get; set; }

        /// <summary>
        /// Each spinner's limits are read/write ints, so the view stores them alongside its value.
        /// </summary>
        int NumericUpDown1Max { get; set; }

        int NumericUpDown2Max { get; set; }

        int NumericUpDown3Max { get; set; }

        int NumericUpDown4Max { get; set; }

        int NumericUpDown5Max { get; set; }

        int NumericUpDown1Min { get; set; }

        int NumericUpDown2Min { get; set; }

        int NumericUpDown3Min { get; set; }

        /// <summary>
        /// Min 5 is declared before Min 4; order here has no effect on implementers.
        /// </summary>
        int NumericUpDown5Min { get; set; }

        int NumericUpDown4Min { get; set; }

        /// <summary>
        /// Options can be set but not read back.
        /// </summary>
        string[] ComboboxEMail { set; }

        /// <summary>
        /// Both arrays are read and written whole; the contract does not fix their length.
        /// </summary>
        int[] Operations { get; set; }

        int[] Mail { get; set; }

        int NumericUpDown1Value { get; set; }

        int NumericUpDown2Value { get; set; }

        int NumericUpDown3Value { get; set; }

        int NumericUpDown4Value { get; set; }

        int NumericUpDown5Value { get; set; }
    }
}
