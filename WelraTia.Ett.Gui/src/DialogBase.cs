using System;
using System.Drawing;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Fenster für einen Dialog-UserControl (wie AddKnxGroupForm, EditDmxGroupForm): nicht modal neben dem
    /// Owner platziert, beim WindowManager an- und abgemeldet. Texte kommen aus der Sprachdatei
    /// (Namespace, Name des Fensters, Name des Elements).
    /// </summary>
    public class DialogForm : Form
    {
        public DialogForm(Control view)
        {
            SuspendLayout();
            view.Dock = DockStyle.Fill;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(view.Width + 12, view.Height + 12);
            Controls.Add(view);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetType().Name;
            Padding = new Padding(6);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = Name;
            ResumeLayout(false);
            ETTTranslator.Instance.Translate(GetType().Namespace, this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width, Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);
            }
            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            WindowManager.Instance.RemoveWindow(this);
        }
    }

    /// <summary>
    /// Gemeinsamer Teil der Dialog-Views: Zeilen aus Beschriftung und Eingabe untereinander, OK/Abbrechen,
    /// Enter/Escape, CloseWindow, showNotification und Übersetzung der Beschriftungen.
    /// </summary>
    public class DialogView : UserControl
    {
        protected Button btn_Ok;
        protected Button btn_Cancel;
        private int m_Y = 6;

        public DialogView(int width)
        {
            Name = GetType().Name;
            AutoScaleMode = AutoScaleMode.Font;
            Width = width;
        }

        /// <summary>
        /// Fügt eine Zeile an: Beschriftung links (wenn label nicht null), Eingabe rechts bzw. über die ganze Breite.
        /// </summary>
        protected T Add<T>(string name, T ctl, string label = null, int height = 0) where T : Control
        {
            ctl.Name = name;
            int x = 6;
            if (label != null)
            {
                Controls.Add(new Label { Name = label, AutoSize = true, Location = new Point(6, m_Y + 3) });
                x = Width / 3;
            }
            ctl.Location = new Point(x, m_Y);
            ctl.Width = Width - x - 6;
            if (height > 0) ctl.Height = height;
            Controls.Add(ctl);
            m_Y += ctl.Height + 6;
            return ctl;
        }

        /// <summary>
        /// Setzt OK und Abbrechen unter die Zeilen, passt die Höhe an und übersetzt die Texte.
        /// </summary>
        protected void AddButtons()
        {
            btn_Cancel = new Button { Name = "btn_Cancel", Location = new Point(Width - 81, m_Y + 4) };
            btn_Ok = new Button { Name = "btn_Ok", Location = new Point(Width - 162, m_Y + 4) };
            btn_Ok.Click += (s, e) => Ok();
            btn_Cancel.Click += (s, e) => Cancel();
            Controls.Add(btn_Ok);
            Controls.Add(btn_Cancel);
            m_Y += 33;
            EndRows();
        }

        /// <summary>
        /// Schließt die Zeilen ab: Höhe anpassen und Texte übersetzen.
        /// </summary>
        protected void EndRows()
        {
            Height = m_Y;
            Translate(this);
        }

        private void Translate(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Label || c is ButtonBase || c is GroupBox || c is TabPage)
                    c.Text = ETTTranslator.Instance.Translate(GetType().Namespace, Name, c.Name);
                Translate(c);
            }
        }

        /// <summary>
        /// Übersetzt eine Textsammlung des Presenters in der Region "&lt;Name&gt;Collection".
        /// </summary>
        public ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection texte)
        {
            ETTTranslator.Instance.Translate(GetType().Namespace, Name + "Collection", texte);
            return texte;
        }

        protected virtual void Ok() { }

        protected virtual void Cancel()
        {
            CloseWindow();
        }

        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }

        public void showNotification(string p)
        {
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowNotification(string p)
        {
            showNotification(p);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
                Ok();
            else if (keyData == Keys.Escape)
                Cancel();
            else
                return false;
            return true;
        }
    }
}
