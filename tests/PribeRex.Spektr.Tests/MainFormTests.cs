/*
 * Drives the main window through Ui.Run on the shared STA thread. Each test first calls Ui.Main,
 * which closes leftover child windows and gives the single MainForm instance a fresh empty
 * project, because every test reuses that instance. Controls are found by their designer names
 * with Ui.Find, and private menu items with Ui.Field, so renaming either breaks these tests.
 * SaveProject and OpenFile return null on success and an error text otherwise. Modal dialogs are
 * dismissed by Ui.CloseModal.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.DomainObjects.Utils.Extensions;
using PribeRex.Spektr.DomainObjects.Utils.Keepers;
using PribeRex.Spektr.GUI;
using PribeRex.Spektr.GUI.MainForms;
using Steema.TeeChart;
using Xunit;

namespace PribeRex.Spektr.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// A new temp path with the project extension on every call, so tests never share a file.
        /// </summary>
        private static string ProjectFile()
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".spektr");
        }

        [Fact]
        public void StartShowsAnEmptyProjectInAnMdiWindowWithMenus()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Assert.True(main.IsMdiContainer);
                // The top-level menus, in the order the window shows them.
                Assert.Equal(new[] { "Файл", "Дані", "Аналіз", "Довідка" },
                    main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(x => x.Text));
                Assert.Empty(main.Project.Holders);
                Assert.Empty(Ui.Find<TreeView>(main, "treeViewProject").Nodes);
            });
        }

        [Fact]
        public void ImportWizardAddsTheFileToTheProjectAndOpensItsWorkArea()
        {
            // 200 rows with a header line, with times 0.01 apart.
            var file = Signals.TwoChannels();
            Ui.Run(() =>
            {
                var main = Ui.Main();
                var wizard = main.Import(file);
                Ui.Find<NumericUpDown>(wizard, "numUpDownLine").Value = 1;
                // Two steps forward reach the chart step, which draws one series per channel.
                Ui.Find<Button>(wizard, "btnNext").PerformClick();
                Ui.Find<Button>(wizard, "btnNext").PerformClick();
                Assert.Equal(2, Ui.Find<TChart>(wizard, "tChart1").Series.Count);
                // Finish adds the holder to the project, adds its tree node and opens a work area.
                Ui.Find<Button>(wizard, "buttonFinish").PerformClick();

                var holder = main.Project.Holders.Single();
                Assert.Equal(file, holder.Name);
                Assert.Equal(200, holder.Time.Length);
                // 200 samples 0.01 s apart give 100 Hz.
                Assert.Equal(100, holder.Frequancy, 6);
                Assert.Equal(file, Ui.Find<TreeView>(main, "treeViewProject").Nodes.Cast<TreeNode>().Single().Text);
                // The work area shows the very holder object the project holds.
                Assert.Same(holder, main.MdiChildren.OfType<WorkArea>().Single().Holder);
            });
        }

        [Fact]
        public void ImportWithAnInvalidTimeColumnSaysSoAndStaysOnTheSeparatorsStep()
        {
            // No header. Times 0, 0.1, 0.3, 0.4, 0.5 contain one step of 0.2, so the time column
            // is uneven.
            var file = Signals.Recording(null, 5, i => new[] { "0", "0.1", "0.3", "0.4", "0.5" }[i] + "\t" + i);
            Ui.Run(() =>
            {
                var wizard = Ui.Main().Import(file);
                Ui.Find<Button>(wizard, "btnNext").PerformClick();
                // The second Next validates the table and shows a message box, which CloseModal
                // closes and returns for inspection.
                var message = Ui.CloseModal(() => Ui.Find<Button>(wizard, "btnNext").PerformClick());
                Assert.Equal("Time column contains invalid values", Ui.MessageText(message));
                Assert.False(Ui.Find<Button>(wizard, "buttonFinish").Enabled);
                Assert.False(Ui.Find<TChart>(wizard, "tChart1").Visible);
                // The wizard stays open after the failure, so it is closed here.
                wizard.Close();
            });
        }

        [Fact]
        public void SavedProjectReopensWithItsFilesExperimentsNotesFrequenciesAndDecrements()
        {
            var path = ProjectFile();
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // 400 samples at 100 Hz with one 5 Hz channel.
                var holder = Signals.Holder(main.Project, 100, 400, 5);
                holder.Note = "plate";
                // Samples 50 through 250 inclusive, which is why the reopened experiment has 201
                // times.
                var exp = holder.GetSubHolder(50, 250);
                main.Project.AddDataHolder(exp);
                exp.Name = "Udar";
                exp.Note = "first hit";
                var data = exp.DataList.Single();
                var frequancy = new ResultFrequancy(5, data, new SpektrFamily(data, new SpektrFamilySettings(0, 50, 50, 2)));
                // A decrement of 0.04 tied to the experiment. This is the value ToString prints
                // after reopening.
                frequancy.SetDecrement(new DecrementResult(0.04, exp, frequancy, new DecrementFamily(exp, new TimeDependSettings(0, 40, 160, 5)), null));
                main.Project.Result.Frequancies.Add(frequancy);
                // A null from SaveProject means the file was written.
                Assert.Null(main.SaveProject(path));

                // The project is changed after saving and a notes window is opened, so OpenFile
                // has all of this to discard.
                Signals.Holder(main.Project, 100, 400, 12);
                main.UpdateProjectTree();
                var tree = Ui.Find<TreeView>(main, "treeViewProject");
                tree.SelectedNode = tree.Nodes[0];
                Ui.Field<ToolStripMenuItem>(main, "notesMenuItem").PerformClick();
                Assert.Null(main.OpenFile(path));
                // Opening closes every child window and hides the notes window.
                Assert.Empty(main.MdiChildren);
                Assert.False(HolderNotes.Instance.Visible);

                // The file holder is the one without a parent, and the experiment is its only
                // child.
                var file = main.Project.Holders.Single(x => x.Parent == null);
                var opened = file.Children.Single();
                Assert.Equal("plate", file.Note);
                Assert.Equal(new[] { "Udar", "first hit" }, new[] { opened.Name, opened.Note });
                Assert.Equal(201, opened.Time.Length);
                var result = main.Project.Result.Frequancies.Single();
                // The result points at the reopened channel object itself, so links between
                // results and data are rebuilt on load.
                Assert.Same(opened.DataList.Single(), result.Family.Data);
                // Frequency and decrement are printed with four decimals. The dash shows the
                // result has no shape points.
                Assert.Equal("5.0000Гц; Декр.:0.0400; Форма:-", result.ToString());
                var node = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Udar", node.Nodes.Cast<TreeNode>().Single().Text);
            });
        }

        [Fact]
        public void OpenReportsOldVersionsBrokenProjectsAndTextFilesThatNeedImport()
        {
            var old = ProjectFile();
            var broken = ProjectFile();
            File.WriteAllText(broken, "not a project");
            var words = Signals.Recording(null, 3, i => "alpha beta");
            // Times 0.5 apart, written with a decimal point whatever the machine culture is. This
            // gives 2 Hz.
            var numbers = Signals.Recording(null, 10, i => (i * 0.5).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\t" + i);
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // A version different from the running one, saved so that OpenFile sees an old
                // file.
                var project = new DataProject { Version = "0.0.0.1" };
                Signals.Holder(project, 10, 10, 1);
                Assert.True(DataProjectKeeper.Save(project, old));
                var current = main.Project;

                // Guards the next line, since an empty resource would make that check prove
                // nothing.
                Assert.NotEmpty(Dictionary.MainForm_OpenError_Version_of_file_is_too_old);
                Assert.Equal(Dictionary.MainForm_OpenError_Version_of_file_is_too_old, main.OpenFile(old));
                // A file that is not a project reports its path after the message.
                Assert.Equal(Dictionary.MainForm_OpenError_Errors_was_found_in_ + broken, main.OpenFile(broken));
                // Text that is not numeric is refused with advice to use Import.
                Assert.Equal("Please, use 'Import' to import new data", main.OpenFile(words));
                // None of the failed opens replaced the current project.
                Assert.Same(current, main.Project);

                // Numeric text opens directly, without the wizard, and activates a work area for
                // the new holder.
                Assert.Null(main.OpenFile(numbers));
                var holder = main.Project.Holders.Single();
                Assert.Equal(numbers, holder.Name);
                Assert.Equal(2, holder.Frequancy, 6);
                Assert.Same(holder, ((WorkArea)main.ActiveMdiChild).Holder);
            });
        }

        [Fact]
        public void SaveToAPlaceThatCannotBeWrittenReportsIt()
        {
            // The folder under the temp path does not exist, so the file cannot be created.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "p.spektr");
            Ui.Run(() =>
            {
                var main = Ui.Main();
                Assert.Equal("Cannot save file by some reasons.\n\n" + path, main.SaveProject(path));
                // A failed save does not record the path in the project.
                Assert.Null(main.Project.Path);
            });
        }

        [Fact]
        public void TreeShowsFilesWithTheirExperimentsAndSelectingANodeShowsItsWorkArea()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                var holder = Signals.Holder(main.Project, 100, 300, 5);
                // Two experiments of 100 samples each, which the tree names Exp1 and Exp2.
                main.Project.AddDataHolder(holder.GetSubHolder(0, 100));
                main.Project.AddDataHolder(holder.GetSubHolder(100, 200));
                main.UpdateProjectTree();
                var tree = Ui.Find<TreeView>(main, "treeViewProject");
                var node = tree.Nodes.Cast<TreeNode>().Single();
                Assert.Equal(new[] { "Exp1", "Exp2" }, node.Nodes.Cast<TreeNode>().Select(x => x.Text));

                // The test selects the second experiment, then its file, then the experiment
                // again. Only two windows open, so a node that already has a work area reuses it.
                tree.SelectedNode = node.Nodes[1];
                tree.SelectedNode = node;
                tree.SelectedNode = node.Nodes[1];
                // Lets the selection handlers' window work finish before the windows are counted.
                Application.DoEvents();
                Assert.Equal(2, main.MdiChildren.Length);
                Assert.Same(main.Project.Experiments.Last(), ((WorkArea)main.ActiveMdiChild).Holder);
            });
        }

        [Fact]
        public void AboutFromTheHelpMenuDescribesTheProgram()
        {
            Ui.Run(() =>
            {
                var main = Ui.Main();
                // The about dialog is modal. CloseModal closes it and returns it, so its text can
                // still be read.
                var about = Ui.CloseModal(() => Ui.Field<ToolStripMenuItem>(main, "aboutMenuItem").PerformClick());
                Assert.Contains("вібрацій", Ui.Find<TextBox>(about, "textBox1").Text);
            });
        }
    }
}
