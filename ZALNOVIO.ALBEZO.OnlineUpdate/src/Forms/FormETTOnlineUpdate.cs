/*
 * Dialog that shows the project, version and setup address from an update checker's Info, and
 * opens that address on Download. Info is read in the constructor, after the translator has set
 * the form's texts, and read again on each click. The label stays empty if no check has stored
 * Info yet.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Language.Forms;

namespace ZALNOVIO.ALBEZO.OnlineUpdate.Forms
{
    /// <summary>
    /// Tells that a newer version is available (ETTOnlineUpdate.Info) and opens its setup address
    /// on request.
    /// </summary>
    public class FormETTOnlineUpdate : Form
    {
        private ETTOnlineUpdate m_OnlineUpdate;
        private Label labelInfo;

        //-------------------------------------
        public FormETTOnlineUpdate(ETTTranslator _Translator, ETTOnlineUpdate _OnlineUpdate)
        {
            m_OnlineUpdate = _OnlineUpdate;

            labelInfo = DialogLayout.Add(this, new Label(), "labelInfo", string.Empty, 12, 12, 400, 60);
            // DialogResult.None stops a click from closing the form by itself, so the handler can
            // start the download first and then close. Dialog also makes this the AcceptButton, so
            // Enter does the same.
            Button buttonDownload = DialogLayout.Button(this, "buttonDownload", "Download", 256, 84, DialogResult.None);
            buttonDownload.Click += buttonDownload_Click;
            DialogLayout.Dialog(this, "FormETTOnlineUpdate", "Online-Update", 424, 119, buttonDownload,
                                DialogLayout.Button(this, "buttonClose", "Schließen", 337, 84, DialogResult.Cancel));

            _Translator.Translate(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);

            ETTOnlineUpdateInfo Info = m_OnlineUpdate.Info;
            if (Info != null)
                labelInfo.Text = string.Format("{0} {1}{2}{3}", Info.Project, Info.Version, Environment.NewLine, SetupUrl(Info));
        }

        //-------------------------------------
        private static string SetupUrl(ETTOnlineUpdateInfo _Info)
        {
            // TrimEnd keeps a single slash, so path "a/" with name "b" gives "a/b", not "a//b".
            return _Info.SetupPath.TrimEnd('/') + "/" + _Info.SetupName;
        }

        //-------------------------------------
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            if (m_OnlineUpdate.Info != null)
                Process.Start(SetupUrl(m_OnlineUpdate.Info));
            Close();
        }
    }
}
