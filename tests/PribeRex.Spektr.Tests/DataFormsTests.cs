/*
 * Drives the main window's data forms. The work area chart cuts an experiment from a dragged
 * range. The data table dialog decimates a holder, and the notes grid renames and annotates
 * experiments. The distribution window plots channel values at a cursor time. Each test runs in
 * Ui.Run, builds holders with Signals, and reaches controls and private fields by name through
 * Ui.Find and Ui.Field. HolderNotes and FissionForm are used through their static Instance, so the
 * same window object is prepared and shown again within a test.
 */
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Utils.Extensions;
using PribeRex.Spektr.GUI.Components.MyChart;
using PribeRex.Spektr.GUI.Fission;
using PribeRex.Spektr.GUI.Interfaces;
using PribeRex.Spektr.GUI.MainForms;
using Steema.TeeChart;
using Xunit;

namespace PribeRex.Spektr.Tests
{
    public class DataFormsTests
    {
        [Fact]
        public void WorkAreaDrawsEveryChannelAndMakesAnExperimentOfTheSelectedArea()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // A second holder is added to the project but not shown. The tree's first node is
                // selected before the first holder's work area opens.
                var holder = Signals.Holder(main.Project, 100, 400, 5, 12);
                Signals.Holder(main.Project, 100, 400, 5);
                main.UpdateProjectTree();
                var tree = Ui.Find<TreeView>(main, "treeViewProject");
                tree.SelectedNode = tree.Nodes[0];
                var area = main.ShowHolder(holder);
                var chart = Ui.Find<MyTChart>(area, "chart");
                // Both channels of the shown holder must appear as series with all 400 samples
                // each.
                Assert.Equal(new[] { 400, 400 }, chart.Series.Select(x => x.Count));

                // With area selection on, a drag from time 1.0 to 2.0 marks the range. The new
                // experiment must start within 0.03 of 1.0 and end within 0.03 of 2.0.
                Ui.Field<ToolStripButton>(area, "buttonSelectArea").PerformClick();
                var y = chart.Chart.ChartRect.Top + 20;
                Ui.Drag(chart, MouseButtons.Left, chart.Axes.Bottom.CalcPosValue(1.0), y, chart.Axes.Bottom.CalcPosValue(2.0), y);
                Ui.Field<ToolStripButton>(area, "buttonExperiment").PerformClick();

                var exp = main.Project.Experiments.Single();
                // The experiment is named Exp1 and its parent is the shown holder. It must appear
                // as the only child of the first tree node, and the work area must remain the
                // active MDI child.
                Assert.Equal("Exp1", exp.Name);
                Assert.Same(holder, exp.Parent);
                Assert.InRange(exp.Time.First(), 0.97, 1.03);
                Assert.InRange(exp.Time.Last(), 1.97, 2.03);
                Assert.Equal("Exp1", tree.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
                Assert.Same(area, main.ActiveMdiChild);

                // The area's experiment button sits on the main toolstrip while the area is open
                // and must be gone after it closes.
                var toolStrip = Ui.Field<ToolStrip>(main, "toolStrip");
                Assert.Contains(Ui.Field<ToolStripButton>(area, "buttonExperiment"), toolStrip.Items.Cast<ToolStripItem>());
                area.Close();
                Assert.DoesNotContain(Ui.Field<ToolStripButton>(area, "buttonExperiment"), toolStrip.Items.Cast<ToolStripItem>());
            });
        }

        [Fact]
        public void DataTableAppliesTheDecimationToTheHolderAndItsChartOnlyOnApply()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                var holder = Signals.Holder(main.Project, 100, 400, 5, 12);
                // AddSum adds a computed third channel, so the asserts below also cover how
                // decimation treats computed channels and their flag.
                holder.AddSum(holder.DataList.First().Values, holder.DataList.Take(1));
                // exp takes indices 0 through 99 and is shown too. Its chart must keep 100 points
                // after the parent holder is decimated.
                var exp = holder.GetSubHolder(0, 99);
                main.Project.AddDataHolder(exp);
                var expChart = Ui.Find<MyTChart>(main.ShowHolder(exp), "chart");
                var chart = Ui.Find<MyTChart>(main.ShowHolder(holder), "chart");
                var menu = Ui.Field<ToolStripMenuItem>(main, "dataTableMenuItem");
                // The modal dialog is opened twice. Each time the value is set to 2 and button1 is
                // pressed, then Cancel is pressed the first time and Apply the second. The time
                // axis must stay at 400 after Cancel and drop to 200 only after Apply.
                foreach (var button in new[] { "buttonCancel", "buttonApply" })
                {
                    Ui.CloseModal(() => menu.PerformClick(), view =>
                    {
                        Ui.Find<NumericUpDown>(view, "numericUpDown1").Value = 2;
                        Ui.Find<Button>(view, "button1").PerformClick();
                        Ui.Find<Button>(view, button).PerformClick();
                    });
                    Assert.Equal(button == "buttonCancel" ? 400 : 200, holder.Time.Length);
                }
                // Decimation must keep all three channels with their names and the computed flag
                // on the sum. The shown holder's chart must follow with 200 points per series.
                Assert.Equal(new[] { "ch5", "ch12", "Sum: ch5" }, holder.DataList.Select(x => x.Name));
                Assert.Equal(new[] { false, false, true }, holder.DataList.Select(x => x.IsComputed));
                Assert.Equal(new[] { 200, 200, 200 }, chart.Series.Select(x => x.Count));
                Assert.Equal(new[] { 100, 100, 100 }, expChart.Series.Select(x => x.Count));
            });
        }

        [Fact]
        public void NotesRenameAndAnnotateExperimentsAndTheTreeFollows()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                var holder = Signals.Holder(main.Project, 100, 300, 5);
                var exp = holder.GetSubHolder(0, 100);
                main.Project.AddDataHolder(exp);
                // HolderNotes is one shared instance, loaded with the project through IProjectForm
                // before being shown.
                IProjectForm form = HolderNotes.Instance;
                form.PrepareForm(main.Project);
                HolderNotes.Instance.Show();

                var grid = Ui.Find<DataGridView>(HolderNotes.Instance, "dataGrid");
                // Row 0 is the only experiment. Cells 1 and 2 take the name and the note, and
                // button1 writes them back.
                grid.Rows[0].Cells[1].Value = "Udar";
                grid.Rows[0].Cells[2].Value = "first hit";
                Ui.Find<Button>(HolderNotes.Instance, "button1").PerformClick();

                Assert.Equal(new[] { "Udar", "first hit" }, new[] { exp.Name, exp.Note });
                Assert.Equal("Udar", Ui.Find<TreeView>(main, "treeViewProject").Nodes[0].Nodes[0].Text);

                // After a direct rename and a reload, pressing button1 without edits must keep
                // "Udar 2". The grid must therefore reload names from the project and not keep the
                // earlier "Udar".
                exp.Name = "Udar 2";
                form.PrepareForm(main.Project);
                HolderNotes.Instance.Show();
                Ui.Find<Button>(HolderNotes.Instance, "button1").PerformClick();
                Assert.Equal("Udar 2", exp.Name);
            });
        }

        [Fact]
        public void DistributionShowsTheVisibleChannelsAtTheCursorTimeByPosition()
        {
            Ui.Run(() =>
            {
                var holder = Signals.Holder(Ui.Main().Project, 100, 300, 5, 12);
                IDataHolderForm form = FissionForm.Instance;
                form.PrepareForm(holder);
                var fission = FissionForm.Instance;
                fission.Show();
                var data = Ui.Find<TChart>(fission, "tChartData");
                // lower is the first series of the distribution chart, with one point per visible
                // channel.
                var lower = Ui.Find<TChart>(fission, "tChartFission")[0];

                // A press at time 1.0 on the data chart moves cursorTool1. Its XValue is mapped
                // back to a sample index with GetNearestTimeIndex.
                Ui.Mouse(data, "OnMouseDown", MouseButtons.Left, data.Axes.Bottom.CalcPosValue(1.0), data.Chart.ChartRect.Top + 10);
                var index = holder.GetNearestTimeIndex(Ui.Field<Steema.TeeChart.Tools.CursorTool>(fission, "cursorTool1").XValue);
                Assert.InRange(holder.Time[index], 0.95, 1.05);
                // Before any position is set, the two channels are plotted at X 0 and 1. Y is each
                // channel's sample at the cursor index.
                Assert.Equal(new[] { 0.0, 1.0 }, new[] { lower[0].X, lower[1].X });
                Assert.Equal(holder.DataList.Select(x => x[index]), new[] { lower[0].Y, lower[1].Y });

                var list = Ui.Find<CheckedListBox>(fission, "listBoxData");
                // Position 5 is set on the selected second channel, and then the first is
                // unchecked. This must leave one point: the second channel at X 5 with its sample
                // at the same index.
                list.SelectedIndex = 1;
                Ui.Find<NumericUpDown>(fission, "numericUpDownPosition").Value = 5;
                Ui.Find<Button>(fission, "buttonSetPosition").PerformClick();
                list.SetItemChecked(0, false);
                Assert.Equal(1, lower.Count);
                Assert.Equal(5, lower[0].X);
                Assert.Equal(holder.DataList.Last()[index], lower[0].Y);
                fission.Close();
            });
        }
    }
}
