using System;
using System.Diagnostics;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;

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
        private Button buttonDownload;
        private Button buttonClose;

        //-------------------------------------
        public FormETTOnlineUpdate(ETTTranslator _Translator, ETTOnlineUpdate _OnlineUpdate)
        {
            m_OnlineUpdate = _OnlineUpdate;

            labelInfo = new Label();
            labelInfo.Name = "labelInfo";
            labelInfo.SetBounds(12, 12, 400, 60);

            buttonDownload = new Button();
            buttonDownload.Name = "buttonDownload";
            buttonDownload.Text = "Download";
            buttonDownload.SetBounds(256, 84, 75, 23);
            buttonDownload.Click += buttonDownload_Click;

            buttonClose = new Button();
            buttonClose.Name = "buttonClose";
            buttonClose.Text = "Schließen";
            buttonClose.SetBounds(337, 84, 75, 23);
            buttonClose.DialogResult = DialogResult.Cancel;

            Name = "FormETTOnlineUpdate";
            Text = "Online-Update";
            ClientSize = new System.Drawing.Size(424, 119);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = buttonClose;
            Controls.AddRange(new Control[] { labelInfo, buttonDownload, buttonClose });

            _Translator.Translate(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);

            ETTOnlineUpdateInfo Info = m_OnlineUpdate.Info;
            if (Info != null)
                labelInfo.Text = string.Format("{0} {1}{2}{3}", Info.Project, Info.Version, Environment.NewLine, SetupUrl(Info));
        }

        //-------------------------------------
        private static string SetupUrl(ETTOnlineUpdateInfo _Info)
        {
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
