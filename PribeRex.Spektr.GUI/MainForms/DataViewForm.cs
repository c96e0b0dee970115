/*
 * Shows a data holder as a read-only table and lets the user preview a decimation by N before
 * committing it. PrepareForm binds the grid and drops any earlier preview. Each click of button1
 * decimates the data currently shown, either the original or the last preview, and stores the
 * result as the new preview. buttonApply copies the preview into the original holder and passes it
 * to the active WorkArea. Instance shares one form and creates a new one after disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Utils.Extensions;

namespace PribeRex.Spektr.GUI.MainForms
{
    public class DataViewForm : Form
    {
        /// <summary>
        /// Holder passed to PrepareForm; buttonApply overwrites its data with the preview.
        /// </summary>
        private DataHolder _holder;
        /// <summary>
        /// Latest decimation preview; null until button1 is first clicked after PrepareForm.
        /// </summary>
        private DataHolder _modifiedHolder;
        private static DataViewForm _inst;

        private DataGridView dataGridViewMain;
        private GroupBox groupBox1;
        private NumericUpDown numericUpDown1;
        private Button button1;
        private Button buttonApply;
        private Button buttonCancel;
        private Label label1;

        private IContainer components = null;

        public static DataViewForm Instance
        {
            get
            {
                if (_inst == null || _inst.IsDisposed)
                    _inst = new DataViewForm();
                return _inst;
            }
        }

        private DataViewForm()
        {
            InitializeComponent();
        }

        public void PrepareForm(DataHolder holder)
        {
            if (holder != null)
            {
                _modifiedHolder = null;
                this.DrawTable(holder);
                _holder = holder;
                this.buttonApply.Enabled = false;
                // Caps N at the number of time samples so the step never exceeds the data length.
                numericUpDown1.Maximum = holder.Time.Length;
            }
        }

        private void DrawTable(DataHolder holder)
        {
            dataGridViewMain.DataSource = holder.ToDataTable();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (_holder != null)
            {
                int n = (int) numericUpDown1.Value;
                
                DataHolder dataHolder = _holder;
                // Starting from the previous preview means each click thins the data already shown
                // rather than the original.
                if(_modifiedHolder!=null)
                {
                    dataHolder = _modifiedHolder;
                }
                _modifiedHolder = dataHolder.Decimate(n);
                this.DrawTable(_modifiedHolder);
                this.buttonApply.Enabled = true;
                numericUpDown1.Maximum = _modifiedHolder.Time.Length;
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if(_modifiedHolder!=null)
            {
                // Gives the preview the original's chart settings before its data is copied into
                // the original holder.
                _modifiedHolder.ChartSettings = _holder.ChartSettings;
                _holder.CopyData(_modifiedHolder);
                // Only a WorkArea that is the active MDI child is refreshed; otherwise the holder
                // changes but no view is updated.
                var workArea = MainForm.Instance.ActiveMdiChild as WorkArea;
                if (workArea != null)
                {
                    workArea.ApplySettings(_holder);
                }
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the 1-based row number into each row header; comparing first avoids assigning the
        /// header value on every repaint.
        /// </summary>
        private void dataGridViewMain_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            int i = e.RowIndex;
            string rowNumber = (i + 1).ToString();

            object o = dataGridViewMain.Rows[i].HeaderCell.Value;
            if (o==null || !o.Equals(rowNumber))
                dataGridViewMain.Rows[i].HeaderCell.Value = rowNumber;
        }

        private void dataGridViewMain_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Sorting is disabled so rows stay in data order and the header numbers match point
            // positions.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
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
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.dataGridViewMain = new DataGridView();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.button1 = new Button();
            this.buttonApply = new Button();
            this.buttonCancel = new Button();
            ((ISupportInitialize)(this.dataGridViewMain)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewMain
            // 
            this.dataGridViewMain.AllowUserToAddRows = false;
            this.dataGridViewMain.AllowUserToDeleteRows = false;
            this.dataGridViewMain.AllowUserToResizeColumns = false;
            this.dataGridViewMain.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.WhiteSmoke;
            this.dataGridViewMain.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dataGridViewMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridViewMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridViewMain.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            this.dataGridViewMain.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridViewMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewMain.EnableHeadersVisualStyles = false;
            this.dataGridViewMain.Location = new Point(12, 13);
            this.dataGridViewMain.Margin = new Padding(3, 4, 3, 4);
            this.dataGridViewMain.MultiSelect = false;
            this.dataGridViewMain.Name = "dataGridViewMain";
            this.dataGridViewMain.ReadOnly = true;
            this.dataGridViewMain.RowHeadersWidth = 15;
            this.dataGridViewMain.RowTemplate.ReadOnly = true;
            this.dataGridViewMain.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridViewMain.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridViewMain.Size = new Size(471, 293);
            this.dataGridViewMain.TabIndex = 9;
            this.dataGridViewMain.ColumnAdded += new DataGridViewColumnEventHandler(this.dataGridViewMain_ColumnAdded);
            this.dataGridViewMain.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridViewMain_RowPostPaint);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDown1);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new Point(2, 313);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(221, 81);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Прорідження";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(132, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Залишити кожну N точку";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new Point(10, 46);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(120, 20);
            this.numericUpDown1.TabIndex = 1;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // button1
            // 
            this.button1.Location = new Point(140, 43);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Примінити";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new Point(408, 359);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new Size(75, 23);
            this.buttonApply.TabIndex = 12;
            this.buttonApply.Text = "Примінити";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.Location = new Point(318, 359);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Відмнити";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // DataViewForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(495, 394);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataGridViewMain);
            this.Name = "DataViewForm";
            this.Text = "Таблиця даних";
            ((ISupportInitialize)(this.dataGridViewMain)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
