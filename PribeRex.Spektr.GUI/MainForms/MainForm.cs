/*
 * MDI shell that owns the current DataProject, shows its holders as a two-level tree, keeps one
 * WorkArea per holder, and opens the data and analysis forms for the active holder or for the
 * whole project. Assigning Project always rebuilds the tree, and opening a file closes every child
 * and owned form first. Menu and toolbar handlers route through OpenFile, Import and SaveProject,
 * and the first and last of these return error text or null for ShowError. The active child's
 * ToolStrip is merged into the main toolbar when that child is activated and is reverted when the
 * user switches to another child or closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.LoadFile;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Utils.Keepers;
using PribeRex.Spektr.GUI.Analysis;
using PribeRex.Spektr.GUI.Decrement;
using PribeRex.Spektr.GUI.Fission;
using PribeRex.Spektr.GUI.Interfaces;
using PribeRex.Spektr.GUI.LoadWizard;
using PribeRex.Spektr.GUI.OtherForms;

namespace PribeRex.Spektr.GUI.MainForms
{
    public class MainForm : Form
    {
        private const string ProjectExtension = ".spektr";
        /// <summary>
        /// Backing field for Instance, which creates a new form when this one is missing or
        /// disposed.
        /// </summary>
        private static MainForm _inst;
        private DataProject _project;
        private ToolStrip _mergedStrip;

        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem saveMenuItem;
        private ToolStripMenuItem saveAsMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem dataMenuItem;
        private ToolStripMenuItem dataTableMenuItem;
        private ToolStripMenuItem fissionMenuItem;
        private ToolStripMenuItem notesMenuItem;
        private ToolStripMenuItem analysisMenuItem;
        private ToolStripMenuItem frequanciesMenuItem;
        private ToolStripMenuItem decrementsMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStrip toolStrip;
        private ToolStripButton openButton;
        private ToolStripButton importButton;
        private ToolStripButton saveButton;
        private TreeView treeViewProject;

        private IContainer components = null;

        public static MainForm Instance
        {
            get
            {
                if (_inst == null || _inst.IsDisposed)
                    _inst = new MainForm();
                return _inst;
            }
        }

        private MainForm()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because the Project setter rebuilds
            // treeViewProject.
            Project = new DataProject();
        }

        public DataProject Project
        {
            get { return _project; }
            set
            {
                _project = value;
                UpdateProjectTree();
            }
        }

        private DataHolder ActiveHolder
        {
            get
            {
                // Returns null when no child is active or when the active child is not a WorkArea.
                var area = ActiveMdiChild as WorkArea;
                return area != null ? area.Holder : null;
            }
        }

        private static string ProjectsFilter
        {
            // Builds a description and pattern pair in the "text|pattern" form that file dialog
            // filters expect.
            get { return Dictionary.MainForm_Filter_Projects + " (*" + ProjectExtension + ")|*" + ProjectExtension; }
        }

        private static string AllFilesFilter
        {
            get { return Dictionary.MainForm_Filter_All_files + " (*.*)|*.*"; }
        }

        private static string TextFilter
        {
            get { return Dictionary.MainForm_Filter_Text_files + " (*.txt)|*.txt"; }
        }

        public void UpdateProjectTree()
        {
            treeViewProject.BeginUpdate();
            // AfterSelect is detached while the nodes are cleared and re-added, so the rebuild
            // cannot open work areas. It is attached again when the tree is done.
            treeViewProject.AfterSelect -= treeViewProject_AfterSelect;
            treeViewProject.Nodes.Clear();
            // Only holders without a parent become top-level nodes, and their children are added
            // one level below. GetSubHolder always points Parent at the root, so one level covers
            // those cuts.
            foreach (var holder in Project.Holders.Where(x => x.Parent == null))
            {
                var node = new TreeNode(holder.Name) { Tag = holder };
                foreach (var child in holder.Children)
                {
                    node.Nodes.Add(new TreeNode(child.Name) { Tag = child });
                }
                treeViewProject.Nodes.Add(node);
            }
            treeViewProject.ExpandAll();
            treeViewProject.AfterSelect += treeViewProject_AfterSelect;
            treeViewProject.EndUpdate();
        }

        /// <summary>
        /// Показує WorkArea даних: відкриту активує, інакше відкриває нову.
        /// </summary>
        public WorkArea ShowHolder(DataHolder holder)
        {
            // An open area is matched by holder reference, so each holder has at most one WorkArea
            // through this method.
            var area = MdiChildren.OfType<WorkArea>().FirstOrDefault(x => x.Holder == holder);
            if (area == null)
            {
                area = new WorkArea { MdiParent = this, WindowState = FormWindowState.Maximized };
                area.PrepareForm(holder);
                area.Show();
            }
            else
            {
                area.Activate();
                area.NodeSelected();
            }
            return area;
        }

        /// <summary>
        /// Відкриває проект або текстовий файл; повертає текст помилки або null.
        /// </summary>
        public string OpenFile(string fileName)
        {
            DataProject project;
            DataHolder textHolder = null;
            // The comparison is exact, so a file ending in ".SPEKTR" takes the text branch.
            if (Path.GetExtension(fileName) == ProjectExtension)
            {
                var error = DataProjectKeeper.Load(fileName, out project);
                // A version mismatch gets its own message, and any other failure gets a generic
                // message with the file name.
                if (error == DataProjectKeeper.LoadError.VersionMismatch)
                    return Dictionary.MainForm_OpenError_Version_of_file_is_too_old;
                if (error != DataProjectKeeper.LoadError.NoError)
                    return Dictionary.MainForm_OpenError_Errors_was_found_in_ + fileName;
                // The path is stored so that a later Save writes back to the same file without a
                // dialog.
                project.Path = fileName;
            }
            else
            {
                bool opened;
                try
                {
                    // Exceptions from text parsing become the returned message. A false result
                    // means the file needs the import wizard instead.
                    opened = DataProjectKeeper.TryOpenText(fileName, out project);
                }
                catch (Exception e)
                {
                    return e.Message;
                }
                if (!opened)
                    return Dictionary.MainForm_Open_Please__use_import;
                // The first holder of a project opened from text is named with the full file path.
                textHolder = project.Holders.First();
                textHolder.Name = fileName;
            }

            // MdiChildren and OwnedForms both return arrays built at the call, so closing forms
            // inside the loop does not disturb the iteration. Every window tied to the old project
            // closes before the new project is assigned.
            foreach (var child in MdiChildren.Concat(OwnedForms))
            {
                child.Close();
            }
            Project = project;
            if (textHolder != null)
            {
                // Only a text file opens its holder right away. A project file only fills the
                // tree.
                ShowHolder(textHolder);
            }
            return null;
        }

        public LoadFileForm Import(string fileName)
        {
            var form = new LoadFileForm();
            // The file is parsed here, before the form is shown, and any exception from parsing
            // reaches the caller.
            form.PrepareForm(fileName, new FileStrategy().LoadFile(fileName), Project);
            ShowOwned(form);
            return form;
        }

        /// <summary>
        /// Зберігає проект у файл; повертає текст помилки або null.
        /// </summary>
        public string SaveProject(string fileName)
        {
            // On failure Project.Path is left unchanged.
            if (!DataProjectKeeper.Save(Project, fileName))
                return Dictionary.MainForm_SaveAs_Cannot_save_file_by_some_reasons + fileName;
            Project.Path = fileName;
            return null;
        }

        private void ShowError(string error, string header)
        {
            if (error != null)
                MessageBox.Show(this, error, header, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowOwned(Form form)
        {
            // Setting Owner keeps the form above the main window and puts it in OwnedForms, which
            // OpenFile closes.
            form.Owner = this;
            form.Show();
            form.Activate();
        }

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = ProjectsFilter + "|" + TextFilter + "|" + AllFilesFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ShowError(OpenFile(dialog.FileName), Dictionary.MainForm_OpenFIle_Error_Header);
            }
        }

        private void importMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = TextFilter + "|" + AllFilesFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Import(dialog.FileName);
            }
        }

        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            // A project that was never saved or loaded has no path, so Save falls back to Save As.
            if (string.IsNullOrEmpty(Project.Path))
                saveAsMenuItem_Click(sender, e);
            else
                ShowError(SaveProject(Project.Path), Dictionary.MainForm_SaveAs_Save_error);
        }

        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = ProjectsFilter, DefaultExt = ProjectExtension })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ShowError(SaveProject(dialog.FileName), Dictionary.MainForm_SaveAs_Save_error);
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dataTableMenuItem_Click(object sender, EventArgs e)
        {
            var holder = ActiveHolder;
            if (holder == null) return;
            DataViewForm.Instance.PrepareForm(holder);
            // The shared DataViewForm instance is prepared again and shown modally on each use.
            DataViewForm.Instance.ShowDialog(this);
        }

        private void fissionMenuItem_Click(object sender, EventArgs e)
        {
            var holder = ActiveHolder;
            if (holder == null) return;
            IDataHolderForm form = FissionForm.Instance;
            form.PrepareForm(holder);
            ShowOwned(FissionForm.Instance);
        }

        private void notesMenuItem_Click(object sender, EventArgs e)
        {
            // The notes form opens only when the project has at least one holder.
            if (!Project.Holders.Any()) return;
            IProjectForm form = HolderNotes.Instance;
            form.PrepareForm(Project);
            ShowOwned(HolderNotes.Instance);
        }

        private void frequanciesMenuItem_Click(object sender, EventArgs e)
        {
            var holder = ActiveHolder;
            // Only holders that have a parent, that is cuts taken from a root, are accepted. A
            // root holder gets a message instead of the form.
            if (holder == null || holder.Parent == null)
            {
                MessageBox.Show(this, "Відкрийте експеримент.", frequanciesMenuItem.Text);
                return;
            }
            var form = new FrequancyForm();
            form.PrepareForm(holder);
            ShowOwned(form);
        }

        private void decrementsMenuItem_Click(object sender, EventArgs e)
        {
            // Decrements need at least one experiment and at least one result frequency, such as
            // those that FrequancyForm Apply writes.
            if (!Project.Experiments.Any() || !Project.Result.Frequancies.Any())
            {
                MessageBox.Show(this, "Спочатку визначте власні частоти експерименту.", decrementsMenuItem.Text);
                return;
            }
            var form = new ProjectDecrementForm();
            ((IProjectForm)form).PrepareForm(Project);
            ShowOwned(form);
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            About.Instance.ShowDialog(this);
        }

        private void treeViewProject_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var holder = e.Node.Tag as DataHolder;
            if (holder != null)
                ShowHolder(holder);
        }

        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            // Any earlier merge is undone before the next one, so at most one child strip is
            // merged at a time.
            RevertToolStrip();
            var child = ActiveMdiChild as IChildWindow;
            if (child != null)
            {
                ToolStripManager.Merge(child.ToolStrip, toolStrip);
                _mergedStrip = child.ToolStrip;
                // The handler is removed before it is added, so activating the same child
                // repeatedly still leaves exactly one subscription.
                child.FormClosing -= Child_FormClosing;
                child.FormClosing += Child_FormClosing;
            }
        }

        private void Child_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A closing child reverts the merge only when its strip is the one currently merged.
            // Closing a child in the background leaves the active child's strip in place.
            if (((IChildWindow)sender).ToolStrip == _mergedStrip)
                RevertToolStrip();
        }

        private void RevertToolStrip()
        {
            if (_mergedStrip != null)
            {
                // RevertMerge must run while _mergedStrip still refers to the merged strip, so the
                // field is cleared only afterwards.
                ToolStripManager.RevertMerge(toolStrip, _mergedStrip);
                _mergedStrip = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            this.fileMenuItem = new ToolStripMenuItem();
            this.openMenuItem = new ToolStripMenuItem();
            this.importMenuItem = new ToolStripMenuItem();
            this.saveMenuItem = new ToolStripMenuItem();
            this.saveAsMenuItem = new ToolStripMenuItem();
            this.exitMenuItem = new ToolStripMenuItem();
            this.dataMenuItem = new ToolStripMenuItem();
            this.dataTableMenuItem = new ToolStripMenuItem();
            this.fissionMenuItem = new ToolStripMenuItem();
            this.notesMenuItem = new ToolStripMenuItem();
            this.analysisMenuItem = new ToolStripMenuItem();
            this.frequanciesMenuItem = new ToolStripMenuItem();
            this.decrementsMenuItem = new ToolStripMenuItem();
            this.helpMenuItem = new ToolStripMenuItem();
            this.aboutMenuItem = new ToolStripMenuItem();
            this.toolStrip = new ToolStrip();
            this.openButton = new ToolStripButton();
            this.importButton = new ToolStripButton();
            this.saveButton = new ToolStripButton();
            this.treeViewProject = new TreeView();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
            this.fileMenuItem,
            this.dataMenuItem,
            this.analysisMenuItem,
            this.helpMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openMenuItem,
            this.importMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.exitMenuItem});
            this.fileMenuItem.Text = "Файл";
            this.openMenuItem.Text = "Відкрити...";
            this.openMenuItem.Click += new EventHandler(this.openMenuItem_Click);
            this.importMenuItem.Text = "Імпорт...";
            this.importMenuItem.Click += new EventHandler(this.importMenuItem_Click);
            this.saveMenuItem.Text = "Зберегти";
            this.saveMenuItem.Click += new EventHandler(this.saveMenuItem_Click);
            this.saveAsMenuItem.Text = "Зберегти як...";
            this.saveAsMenuItem.Click += new EventHandler(this.saveAsMenuItem_Click);
            this.exitMenuItem.Text = "Вихід";
            this.exitMenuItem.Click += new EventHandler(this.exitMenuItem_Click);
            // 
            // dataMenuItem
            // 
            this.dataMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.dataTableMenuItem,
            this.fissionMenuItem,
            this.notesMenuItem});
            this.dataMenuItem.Text = "Дані";
            this.dataTableMenuItem.Text = "Таблиця даних";
            this.dataTableMenuItem.Click += new EventHandler(this.dataTableMenuItem_Click);
            this.fissionMenuItem.Text = "Розподіл";
            this.fissionMenuItem.Click += new EventHandler(this.fissionMenuItem_Click);
            this.notesMenuItem.Text = "Примітки";
            this.notesMenuItem.Click += new EventHandler(this.notesMenuItem_Click);
            // 
            // analysisMenuItem
            // 
            this.analysisMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.frequanciesMenuItem,
            this.decrementsMenuItem});
            this.analysisMenuItem.Text = "Аналіз";
            this.frequanciesMenuItem.Text = "Власні частоти";
            this.frequanciesMenuItem.Click += new EventHandler(this.frequanciesMenuItem_Click);
            this.decrementsMenuItem.Text = "Декременти";
            this.decrementsMenuItem.Click += new EventHandler(this.decrementsMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.aboutMenuItem});
            this.helpMenuItem.Text = "Довідка";
            this.aboutMenuItem.Text = "Про програму";
            this.aboutMenuItem.Click += new EventHandler(this.aboutMenuItem_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.openButton,
            this.importButton,
            this.saveButton});
            this.toolStrip.Name = "toolStrip";
            this.openButton.Text = "Відкрити";
            this.openButton.Click += new EventHandler(this.openMenuItem_Click);
            this.importButton.Text = "Імпорт";
            this.importButton.Click += new EventHandler(this.importMenuItem_Click);
            this.saveButton.Text = "Зберегти";
            this.saveButton.Click += new EventHandler(this.saveMenuItem_Click);
            // 
            // treeViewProject
            // 
            this.treeViewProject.Dock = DockStyle.Left;
            this.treeViewProject.HideSelection = false;
            this.treeViewProject.Name = "treeViewProject";
            this.treeViewProject.Width = 220;
            this.treeViewProject.AfterSelect += new TreeViewEventHandler(this.treeViewProject_AfterSelect);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 650);
            this.Controls.Add(this.treeViewProject);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Аналіз вібрацій";
            this.MdiChildActivate += new EventHandler(this.MainForm_MdiChildActivate);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
