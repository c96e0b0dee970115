/*
 * Edits the names and notes of a project's data holders in two grids. The upper grid lists holders
 * with no parent, and the lower grid lists the children of the selected one. Edits go into two
 * dictionaries keyed by holder, so rows rebuilt after a selection change show the pending text.
 * button1 writes the pending text onto the holders, refreshes the main form's project tree and
 * hides the form. Instance shares one form and creates a new one after disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.GUI.Interfaces;

namespace PribeRex.Spektr.GUI.MainForms
{
    public class HolderNotes : Form, IProjectForm
    {
        /// <summary>
        /// Singleton.
        /// </summary>
        static HolderNotes _instance = new HolderNotes();
        protected HolderNotes()
        {
            InitializeComponent();
        }

        private DataGridView dataGrid;
        private Button buttonCancel;
        private DataGridView dataGridFiles;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Button button1;
        private DataGridViewTextBoxColumn ColumnNumber;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumNote;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        private IContainer components = null;

        public DataProject Project
        {
            get;
            private set;
        }

        public static HolderNotes Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new HolderNotes();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Pending names not yet written to holders; CreateRow shows these instead of holder.Name.
        /// </summary>
        private Dictionary<DataHolder, string> _names = new Dictionary<DataHolder, string>();
        /// <summary>
        /// Pending notes; CreateRow shows these instead of holder.Note.
        /// </summary>
        private Dictionary<DataHolder, string> _notes = new Dictionary<DataHolder, string>();

        public bool ReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Clearing the buffers stops edits from an earlier project from being applied to this one.
        /// First() requires the project to have at least one holder.
        /// </summary>
        public void PrepareForm(DataProject project)
        {
            this.Project = project;
            _names.Clear();
            _notes.Clear();
            this.FillFilesGrid(project);
            this.FillExperimentsGrid(project.Holders.First());
        }

        public void FillFilesGrid(DataProject project)
        {
            dataGridFiles.Rows.Clear();
            // Only root holders (no parent) are listed here; their children go to the lower grid.
            foreach (var sweep in project.Holders.Where(x => x.Parent == null))
            {
                var row = CreateRow(sweep, dataGridFiles);
                var index=dataGridFiles.Rows.Add(row);
                // The number is set after Add because the index is known only then. The row is
                // already in the grid, so this assignment raises CellValueChanged, which copies
                // the row's name and note into the buffers.
                row.Cells[0].Value = index + 1;
            }
        }

        public void FillExperimentsGrid(DataHolder holder)
        {
            dataGrid.Rows.Clear();
            foreach (var exp in holder.Children)
            {
                var row = CreateRow(exp, dataGrid);
                var index = dataGrid.Rows.Add(row);
                row.Cells[0].Value = index + 1;
            }
            // Records which root the lower grid shows so the selection handler can skip rebuilding
            // it.
            dataGrid.Tag = holder;
        }

        private DataGridViewRow CreateRow(DataHolder holder, DataGridView grid)
        {
            DataGridViewRow row = new DataGridViewRow();
            string title = holder.Name;
            if (_names.ContainsKey(holder))
            {
                title = _names[holder];
            }

            string note = holder.Note;
            if (_notes.ContainsKey(holder))
            {
                note = _notes[holder];
            }


            // Cell values go in column order: a placeholder number that the caller overwrites,
            // then title, then note.
            row.CreateCells(grid, 0, title, note);
            row.Tag = holder;
            return row;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing the buffered edits onto the holders.
            MainForm.Instance.UpdateProjectTree();
            this.Close();
        }

        /// <summary>
        /// Shared by both grids; column 1 holds the name and column 2 the note. Header-row events
        /// (RowIndex -1) are ignored.
        /// </summary>
        private void dataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                var row = ((DataGridView) sender).Rows[e.RowIndex];
                DataHolder holder = row.Tag as DataHolder;
                if (holder != null)
                {
                    _names[holder] = (string) row.Cells[1].Value;
                    _notes[holder] = (string) row.Cells[2].Value;
                }
            }
        }

        /// <summary>
        /// A fully selected row takes precedence over the row of the first selected cell.
        /// </summary>
        private void dataGridFiles_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewSelectedCellCollection cells = dataGridFiles.SelectedCells;
            DataGridViewRow selectedrow = null;
            if (cells.Count != 0)
            {
                selectedrow = cells[0].OwningRow;
            }

            DataGridViewSelectedRowCollection rows = this.dataGridFiles.SelectedRows;
            if (rows.Count != 0)
            {
                selectedrow = rows[0];
            }

            if (selectedrow != null)
            {
                DataHolder holder = selectedrow.Tag as DataHolder;
                if (holder != null)
                {
                    // The reference comparison skips rebuilding the lower grid when the same root
                    // is selected again.
                    if (this.dataGrid.Tag != holder)
                    {
                        this.FillExperimentsGrid(holder);
                    }
                }

            }
            
        }

        /// <summary>
        /// Applies every buffered edit, including edits to holders not currently shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (var kv in _names)
            {
                kv.Key.Name = kv.Value;
            }

            foreach (var kv in _notes)
            {
                kv.Key.Note = kv.Value;
            }

            MainForm.Instance.UpdateProjectTree();

            // Hiding instead of closing keeps the form undisposed, so Instance keeps returning it.
            this.Hide();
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
            this.dataGrid = new DataGridView();
            this.buttonCancel = new Button();
            this.dataGridFiles = new DataGridView();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.ColumnNumber = new DataGridViewTextBoxColumn();
            this.ColumnName = new DataGridViewTextBoxColumn();
            this.ColumNote = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGrid)).BeginInit();
            ((ISupportInitialize)(this.dataGridFiles)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnNumber,
            this.ColumnName,
            this.ColumNote});
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.Location = new Point(3, 16);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.Size = new Size(955, 156);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonCancel.Location = new Point(3, 19);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(98, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Закрити вікно";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // dataGridFiles
            // 
            this.dataGridFiles.AllowUserToAddRows = false;
            this.dataGridFiles.AllowUserToDeleteRows = false;
            this.dataGridFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridFiles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridFiles.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.dataGridFiles.Dock = DockStyle.Fill;
            this.dataGridFiles.Location = new Point(3, 16);
            this.dataGridFiles.Name = "dataGridFiles";
            this.dataGridFiles.Size = new Size(955, 156);
            this.dataGridFiles.TabIndex = 16;
            this.dataGridFiles.CellValueChanged += new DataGridViewCellEventHandler(this.dataGrid_CellValueChanged);
            this.dataGridFiles.SelectionChanged += new EventHandler(this.dataGridFiles_SelectionChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridFiles);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(961, 175);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Файли";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGrid);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(3, 184);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(961, 175);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Експерименти";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new Size(967, 413);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(961, 45);
            this.panel1.TabIndex = 19;
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button1.Location = new Point(860, 19);
            this.button1.Name = "button1";
            this.button1.Size = new Size(98, 23);
            this.button1.TabIndex = 16;
            this.button1.Text = "Примінити";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // ColumnNumber
            // 
            this.ColumnNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ColumnNumber.FillWeight = 40F;
            this.ColumnNumber.HeaderText = "№";
            this.ColumnNumber.MinimumWidth = 40;
            this.ColumnNumber.Name = "ColumnNumber";
            this.ColumnNumber.ReadOnly = true;
            this.ColumnNumber.Width = 40;
            // 
            // ColumnName
            // 
            this.ColumnName.FillWeight = 50F;
            this.ColumnName.HeaderText = "Назва";
            this.ColumnName.MinimumWidth = 100;
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumNote
            // 
            this.ColumNote.FillWeight = 200F;
            this.ColumNote.HeaderText = "Примітка";
            this.ColumNote.MinimumWidth = 100;
            this.ColumNote.Name = "ColumNote";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.FillWeight = 40F;
            this.dataGridViewTextBoxColumn1.HeaderText = "№";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 50F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Назва";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 200F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Примітка";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 100;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // HolderNotes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(967, 413);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new Size(500, 450);
            this.Name = "HolderNotes";
            this.Text = "Примітки";
            ((ISupportInitialize)(this.dataGrid)).EndInit();
            ((ISupportInitialize)(this.dataGridFiles)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
