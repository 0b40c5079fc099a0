/*
 * Defines a four-column record for the FileHelpers library (main group, middle group, sub group
 * and address), with each field optionally quoted in double quotes when read or written. The three
 * subclasses differ only in the delimiter they declare: comma, semicolon or tab.
 */
using FileHelpers;

namespace WelraTia.Ett.Logic
{
    public class DataSetCsv
    {

        [FieldQuoted('"', FileHelpers.QuoteMode.OptionalForBoth)]
        public string Main;

        [FieldQuoted('"', FileHelpers.QuoteMode.OptionalForBoth)]
        public string Middle;

        [FieldQuoted('"', FileHelpers.QuoteMode.OptionalForBoth)]
        public string Sub;

        [FieldQuoted('"', FileHelpers.QuoteMode.OptionalForBoth)]
        public string Address;

    }

    /// <summary>
    /// FileHelpers maps fields in declaration order, so Main, Middle, Sub, Address is also the
    /// column order for every delimiter.
    /// </summary>
    [DelimitedRecordAttribute(",")]
    class DataSetCsvKomma : DataSetCsv
    {

    }
    [DelimitedRecordAttribute(";")]
    class DataSetCsvSemi : DataSetCsv
    {

    } 
    [DelimitedRecordAttribute("\t")]
    public class DataSetCsvTab : DataSetCsv
    {

    }
}
