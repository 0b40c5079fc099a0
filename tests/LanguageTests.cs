/*
 * Writes a small language file beside the assembly, loads it into the shared translator, and
 * checks both ways of translating. A text collection gets the file's outputs, a fixed placeholder
 * and an event for keys the file lacks, and the key itself for keys never added. A form gets its
 * title and control texts by name.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZALNOVIO.ALBEZO.Language;

public class LanguageTests
{
    [Fact]
    public void TranslatesFromLanFile()
    {
        string dir = Path.GetDirectoryName(typeof(ZALNOVIO.ALBEZO.Core.Helper.AssemblyInfo).Assembly.Location);
        // The XML nests namespace NS, then a section (Texte, or the form's Name), then one element
        // per key whose output attribute is the text; the FormX element inside FormX is the form's
        // own title.
        File.WriteAllText(Path.Combine(dir, "testlang.lan"),
            "<ZALNOVIO.ETT.ETTCore.Language version=\"2.0\" name=\"testlang\" key=\"xx\" english=\"Test\" native=\"Test\">" +
            "<NS><Texte><Hello output=\"Hallo\"/></Texte><FormX><FormX output=\"Titel\"/><buttonOk output=\"Gut\"/></FormX></NS>" +
            "</ZALNOVIO.ETT.ETTCore.Language>");
        ETTTranslator tr = ETTTranslator.Instance;
        tr.Load("testlang");
        Assert.Equal("testlang", tr.Language);

        var texte = new ETTTranslatedTextCollection();
        texte.Add("Hello");
        texte.Add("Missing");
        string missing = null;
        // The handler is attached before Translate so it sees "Missing", which was added to the
        // collection but has no element in the file.
        tr.NoTranslationFound += (s, e) => missing = e.Input;
        tr.Translate("NS", "Texte", texte);
        Assert.Equal("Hallo", texte.Value("Hello"));
        Assert.Equal("!NO TEXT!", texte.Value("Missing"));
        Assert.Equal("Missing", missing);
        // "Unknown" was never added, so Value hands back the key itself rather than the
        // placeholder.
        Assert.Equal("Unknown", texte.Value("Unknown"));

        var form = new FormX();
        tr.Translate("NS", form);
        Assert.Equal("Titel", form.Text);
        Assert.Equal("Gut", form.buttonOk.Text);
        tr.Load("deutsch"); // the program's language again, for the tests that follow
    }

    /// <summary>
    /// The Names are set by hand because translation matches the form and its controls by Name, not
    /// by field name.
    /// </summary>
    class FormX : Form
    {
        internal Button buttonOk = new Button { Name = "buttonOk" };
        public FormX() { Name = "FormX"; Controls.Add(buttonOk); }
    }
}
