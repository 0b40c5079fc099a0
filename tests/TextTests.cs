/*
 * Builds a DMX project, opens it in FormGui, selects the first KNX object node in the DMX tree,
 * and collects the main grid's headers and the cells of its first row. The comparison runs after
 * the window is closed.
 */
using System.Linq;
using System.Windows.Forms;
using WelraTia.Ett.Data;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using Xunit;
using ZALNOVIO.ALBEZO.Language;
using static KnxDmxGateway.Tests.SetupJobTests;

namespace KnxDmxGateway.Tests
{
    public class TextTests
    {
        // A KNX object selected in the DMX tree fills the main-window table; its headers, data
        // type and priority are the texts of deutsch.lan.
        [Fact]
        public void MainWindowTableOfKnxObjectShowsTextsFromLanguageFile()
        {
            // The texts are collected on the STA thread and compared afterwards, once OnSta has
            // closed the window and restored the no-op views.
            string[] shown = null;
            Dmx3Tests.BuildProject();
            InFormGui(form =>
            {
                // Other tests switch the shared translator, so deutsch is loaded explicitly.
                ETTTranslator.Instance.Load("deutsch");
                TreeView tree = (TreeView)form.Controls.Find("treeViewDmx", true)[0];
                tree.SelectedNode = MainWindowHost.All(tree.Nodes).First(n => (n.Tag as NodePropertyDmx)?.Typ == DmxTyp.DmxObj);
                // DoEvents lets the selection's handlers fill the grid before it is read.
                Application.DoEvents();
                DataGridView grid = (DataGridView)form.Controls.Find("dataGridView_Main", true)[0];
                shown = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)
                    .Concat(grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString())).ToArray();
            });
            Assert.Equal(new[] { "Type", "Flags", "Priority", "Value (1 byte)", "C-R-W-T", "Low" }, shown);
        }
    }
}
