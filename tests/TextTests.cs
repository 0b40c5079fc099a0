using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WelraTia.Ett.Data;
using WelraTia.Ett.Gui;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using Xunit;
using ZALNOVIO.ALBEZO.Language;

namespace KnxDmxGateway.Tests
{
    public class TextTests
    {
        // A KNX object selected in the DMX tree fills the main-window table; its headers, data
        // type and priority are the texts of deutsch.lan.
        [Fact]
        public void MainWindowTableOfKnxObjectShowsTextsFromLanguageFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "TextTests_" + Guid.NewGuid().ToString("N") + ".dmxgw3");
            // the translator reads the .lan files next to its assembly, which the test host may
            // load from a shadow copy
            string lanDir = Path.GetDirectoryName(typeof(ZALNOVIO.ALBEZO.Core.Helper.AssemblyInfo).Assembly.Location);
            string lan = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "deutsch.lan");
            if (Path.GetFullPath(lanDir).TrimEnd('/', '\\') != Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd('/', '\\'))
                File.Copy(lan, Path.Combine(lanDir, "deutsch.lan"), true);
            string[] shown = null;
            Exception error = null;
            Thread sta = new Thread(() =>
            {
                try
                {
                    Dmx3Tests.BuildProject();
                    Assert.True(DataConnector.GetInstance().PersistAllData(path));
                    FormGui form = new FormGui(new[] { path });
                    form.Show();
                    MainLogic logic = (MainLogic)MainLogic.GetInstance;
                    for (int i = 0; i < 200 && logic.ActualLoadedPath != path; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    ETTTranslator.Instance.Load("deutsch");
                    TreeView tree = (TreeView)form.Controls.Find("treeViewDmx", true)[0];
                    tree.SelectedNode = Nodes(tree.Nodes).First(n => (n.Tag as NodePropertyDmx)?.Typ == DmxTyp.DmxObj);
                    Application.DoEvents();
                    DataGridView grid = (DataGridView)form.Controls.Find("dataGridView_Main", true)[0];
                    shown = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)
                        .Concat(grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString())).ToArray();
                    form.Dispose();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();
            File.Delete(path);
            // as in GuiTests: later tests get views that do nothing
            new DmxViewPresenter(NullView<IDmxView>.Create());
            new KnxViewPresenter(NullView<IKnxView>.Create());
            new MainWindowPresenter(NullView<IMainWindow>.Create());
            new ButtonViewPresenter(NullView<IButtonView>.Create());
            new InfoViewPresenter(NullView<IInfoView>.Create());
            new FormGuiPresenter(NullView<IFormGui>.Create());
            Assert.True(error == null, error?.ToString());
            Assert.Equal(new[] { "Type", "Flags", "Priority", "Value (1 byte)", "C-R-W-T", "Low" }, shown);
        }

        static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }
    }
}
