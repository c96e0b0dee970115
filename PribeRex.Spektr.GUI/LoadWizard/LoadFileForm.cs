/*
 * Drives a three-step import wizard for a text file: the raw lines are shown unsplit, then split
 * into columns by the chosen separators, then checked and charted before they are handed to a work
 * area. PrepareForm must run before the form is shown, because it supplies the lines, the file
 * name and the project that every later step reads. Next and Back step the ordered FormStates
 * value by one, and SetView redraws the grid, settings panels and buttons for the new state. Grid
 * columns are switched on or off by setting their DataColumn Prefix to "disabled", so the checked
 * list, the header double-click and the time-column combo all share that flag.
 */
namespace PribeRex.Spektr.GUI.LoadWizard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using PribeRex.Spektr.DomainObjects.LoadFile;
    using PribeRex.Spektr.DomainObjects.Model;
    using PribeRex.Spektr.GUI.Interfaces;
    using PribeRex.Spektr.GUI.MainForms;
    using PribeRex.Spektr.GUI.Helpers.MyDataHelpers;
    using Splitter = PribeRex.Spektr.DomainObjects.LoadFile.Splitter;

    public partial class LoadFileForm : Form, IFormPreparable
    {
        /// <summary>
        /// The values are ordered: Next and Back add or subtract one, so PureView (0) → Separators
        /// (1) → Chart (2), and inserting a value shifts the wizard's sequence.
        /// </summary>
        private enum FormStates
        {
            PureView,
            Separators,
            Chart
        }

        private string _fileName;
        
        private FormStates _formState = FormStates.PureView;
        /// <summary>
        /// The separator set that was last applied to the grid; SetSeparatedData compares against
        /// it to decide whether the table must be rebuilt.
        /// </summary>
        private string[] _separators = new string[] { }; 

        private string[] Lines { get; set; }

        private DataProject Project { get; set; }

        private DataHolder Holder { get; set; }
        /// <summary>
        /// Row index whose header is currently highlighted as the start line, kept so the highlight
        /// can be cleared when the start line moves.
        /// </summary>
        private int previousFirstLine = 0;

        public LoadFileForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// With no project, a new DataProject is made from the file name. With empty or null text,
        /// Lines stays unset and the grid stays empty.
        /// </summary>
        public void PrepareForm(string fileName, string text, DataProject project)
        {

            _fileName = fileName;
            this.Project = project;

            if(this.Project == null)
                this.Project = new DataProject(fileName);
            

            if (!string.IsNullOrEmpty(text))
            {
                this.Lines = Splitter.GetLines(text);

                // Zero-based limit on the start line: a 5-line text allows 0 to 4.
                this.numUpDownLine.Maximum = Lines.Length - 1;

                this.dataGridViewMain.DataSource = DataFormatter.GetRawTable(Lines);
            }
        }

        private void LoadFileForm_Load(object sender, EventArgs e)
        {
            // Both panel1 and the chart are set to fill the same area; the states keep only one of
            // them visible at a time.
            this.dataGridViewMain.DoubleBuffered(true);
            this.panel1.Dock = DockStyle.Fill;
            this.tChart1.Dock = DockStyle.Fill;
        }

        private void SetView()
        {
            // Finish starts disabled in every state; only SetChartView turns it back on after the
            // data has been accepted.
            this.btnBack.Enabled = _formState != FormStates.PureView;
            this.btnNext.Enabled = _formState != FormStates.Chart;
            this.buttonFinish.Enabled = false;

            foreach (DataGridViewColumn col in this.dataGridViewMain.Columns)
            {
                // Columns keep any width they reached as their minimum (see ColumnWidthChanged),
                // so the minimum is reset to let autosizing shrink them for new content.
                col.MinimumWidth = 10;
            }

            switch (_formState)
            {
                case FormStates.PureView:
                    SetPureView();
                    break;
                case FormStates.Separators:
                    SetSeparatorsView();
                    break;
                case FormStates.Chart:
                    var table = (DataTable)this.dataGridViewMain.DataSource;
                    // This step can fail and put the state back to Separators, so entering Chart
                    // does not guarantee the chart is shown.
                    SetValidationOrChartView(table);
                    break;
            }
        }

        private void SetPureView()
        {
            this.panel1.Visible = true;

            this.groupBoxSettings.Enabled = true;

            this.panelFirstLine.Enabled = true;
            this.panelColumns.Enabled = false;
            this.checkedList.Items.Clear();
            this.panelData.Enabled = false;
            // Clearing the applied separators makes the next visit to Separators see a change and
            // rebuild the split table, even if the checkboxes are unchanged.
            this._separators = new string[]{};
            
            this.dataGridViewMain.DataSource = DataFormatter.GetRawTable(Lines);
            
            // Passing false leaves the spinner value alone and only repaints the start-row
            // highlight on the freshly loaded raw table.
            SetNewFirstLine((int) numUpDownLine.Value, false);
        }

        private void SetSeparatorsView()
        {
            this.groupBoxSettings.Enabled = true;
            this.panel1.Visible = true;
            this.tChart1.Visible = false;
            this.panelData.Enabled = true;
            this.panelColumns.Enabled = true;
            this.panelFirstLine.Enabled = false;

            // Returning here from Chart keeps the current split table, because the separators have
            // not changed and no rebuild happens.
            SetSeparatedData();
        }

        private void SetChartView()
        {

            this.panel1.Visible = false;
            this.groupBoxSettings.Enabled = false;

            // Any series from an earlier visit are removed first, so returning to Chart does not
            // stack duplicate series.
            this.tChart1.Series.Clear();

            foreach (var data in this.Holder.DataList)
            {
                this.tChart1.Series.Add(data.ToSpektrSeries());
            }

            this.buttonFinish.Enabled = true;
            this.tChart1.Visible = true;
        }

        private void SetValidationOrChartView(DataTable data)
        {

            DataHolder holder;
            var isValidData = this.CreateHolder(data, out holder);

            // The && below skips the table check when no holder could be built, so a single
            // failure produces only one message.
            if(!isValidData)
                MessageBox.Show("Time column contains invalid values");

            isValidData = isValidData && data.ValidateTableAndFillData(holder);

            if (isValidData)
            {
                this.Holder = holder;
                this._formState = FormStates.Chart;
                this.SetChartView();
            }
            else
            {
                // On failure the wizard stays on the split-data step with the same table, and Next
                // is re-enabled so the user can adjust settings and retry.
                this._formState = FormStates.Separators;
                this.dataGridViewMain.DataSource = data;
 
                this.btnNext.Enabled = true;
            }

            this.btnBack.Enabled = true;
        }

        private bool CreateHolder(DataTable data, out DataHolder holder)
        {
            bool isValidData = false;
            holder = null;


            // Columns still marked with the "time" prefix are reset to an empty prefix before the
            // time source is chosen again.
            foreach (DataColumn column in data.Columns.Cast<DataColumn>().Where(column => column.Prefix == "time"))
            {
                column.Prefix = "";
            }

            if (this.radioButton1.Checked)
            {
                // With no column selected, the result stays false and the holder stays null, which
                // the caller reports as an invalid time column.
                if (this.comboBoxTimeColumn.SelectedIndex != -1)
                    isValidData = data.TryGetHolder(this.comboBoxTimeColumn.SelectedItem.ToString(), out holder);

            }
            else
            {
                var frequancy = (int)this.numericUpDownFrequancy.Value;
                isValidData = data.TryGetHolder(frequancy, out holder);
            }

            return isValidData;
        }

        private void SetSeparatedData()
        {

            var separators = CollectSeparators();

            //check if separators are changed
            var isChanged = separators.Any(x => !_separators.Contains(x)) || _separators.Any(x => !separators.Contains(x));

            if (isChanged) // if yes, change data
            {
                foreach (DataGridViewColumn col in this.dataGridViewMain.Columns)
                {
                    col.MinimumWidth = 10;
                }

                this.btnNext.Enabled = true;

                this._separators = separators;

                // The spinner value is passed as the start line, so the start row chosen in the
                // first step carries into the split.
                var data = DataFormatter.GetSeparatedData(Lines, (int)this.numUpDownLine.Value, separators);

                this.dataGridViewMain.DataSource = data;

                FillColumnsList(data);

                SetTimeColumnsNames(data);

            }
        }

        private void FillColumnsList(DataTable data)
        {
            this.checkedList.Items.Clear();

            foreach (DataColumn column in data.Columns)
            {
                // Each new column starts checked, matching a freshly built table where no column
                // has the "disabled" prefix.
                this.checkedList.Items.Add(column.ColumnName,true);
            }
        }

        private void SetTimeColumnsNames(DataTable data)
        {
            // The previous selection is remembered by name so it survives the rebuild; the
            // empty-string fallback just never matches an item.
            var selected = this.comboBoxTimeColumn.SelectedItem ?? "";

            this.comboBoxTimeColumn.Items.Clear();

            foreach (DataColumn column in data.Columns)
            {
                if(column.Prefix != "disabled")
                    this.comboBoxTimeColumn.Items.Add(column.ColumnName);
            }

            // A time column is only offered when at least two enabled columns exist, since one
            // column cannot be both time and data. Otherwise frequency mode is forced.
            if (this.comboBoxTimeColumn.Items.Count > 1)
            {
                // IndexOf returns -1 when the earlier choice is gone, so Max picks the first
                // column: an earlier "B" now at index 2 gives 2, and a missing one gives 0.
                this.comboBoxTimeColumn.SelectedIndex = Math.Max(this.comboBoxTimeColumn.Items.IndexOf(selected), 0);
                this.comboBoxTimeColumn.Enabled = true;
                this.radioButton1.Enabled = true;
            }
            else
            {
                this.radioButton2.Checked = true;
                this.radioButton1.Enabled = false;
                this.comboBoxTimeColumn.Enabled = false;
            }

        }

        // ui events

        private void btnBack_Click(object sender, EventArgs e)
        {
            this._formState--;
            SetView();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this._formState++;
            SetView();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            MainForm form = null;

            // Takes the first open form that is a MainForm; it becomes the MDI parent of the new
            // work area and receives the updated project.
            foreach (var frm in Application.OpenForms)
            {
                form = frm as MainForm;

                if (form != null)
                    break;
            }

            var newForm = new WorkArea() { MdiParent = form, WindowState = FormWindowState.Maximized };

            // The holder is named after the imported file before it is added to the project.
            Holder.Name = _fileName;
            Project.AddDataHolder(Holder);
            
            form.Project = this.Project;
            newForm.PrepareForm(Holder);
            
            newForm.Show();

            this.Close();
        }

        private string[] CollectSeparators()
        {
            var separators = new List<string>();

            CheckCheckBox(checkBoxComma,",", separators);
            CheckCheckBox(checkBoxDotComma, ";", separators);
            CheckCheckBox(checkBoxSpace," ", separators);
            CheckCheckBox(checkBoxTab, "\t", separators);
            // The "Other" text is split on spaces with empty entries removed, so " | # " adds "|"
            // and "#" as separate separators.
            CheckCheckBox(checkBoxOther,
                                      this.textBoxOther.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries),
                                      separators);

            return separators.ToArray();
        }

        private static void CheckCheckBox(CheckBox check, string separator, List<string> list)
        {
            if (check.Checked)
            {
                list.Add(separator);
            }
        }

        private static void CheckCheckBox(CheckBox check, IEnumerable<string> separators, List<string> list)
        {
            if (check.Checked)
            {
                list.AddRange(separators);
            }
        }

        private void checkBoxSeparator_CheckedChanged(object sender, EventArgs e)
        {
            // Separator checkboxes only re-split the data in the Separators state; in other states
            // their changes are picked up on the next SetSeparatedData.
            if(this._formState == FormStates.Separators)
                SetSeparatedData();
        }

        private void textBoxOther_TextChanged(object sender, EventArgs e)
        {
            if (this.checkBoxOther.Checked)
            {
                checkBoxSeparator_CheckedChanged(sender, e);
            }
        }

        private void dataGridViewMain_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void dataGridViewMain_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                // Columns are resized to fit the rows that scrolled into view; with the minimum
                // width held at the current width, they can only widen.
                this.dataGridViewMain.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            }
        }

        private void dataGridViewMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Pinning the minimum to the current width stops later autosizing from narrowing a
            // column that already fit wider content.
            e.Column.MinimumWidth = e.Column.Width;
        }

        private void dataGridViewMain_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only in the raw view, and only for rows inside the spinner's range, so a
            // double-click can't pick a start line past the last valid index.
            if (this._formState == FormStates.PureView && e.RowIndex >= this.numUpDownLine.Minimum
                      && e.RowIndex <= this.numUpDownLine.Maximum)
            {
                SetNewFirstLine(e.RowIndex, true);
            }
        }

        private void SetNewFirstLine(int newValue, bool changeValue)
        {
            var prev = this.previousFirstLine;

            if (changeValue)
            {
                // Moving the spinner raises ValueChanged, which calls back here with false to
                // repaint the highlight.
                this.numUpDownLine.Value = newValue;
            }

            var dataTable = this.dataGridViewMain.DataSource as DataTable;

            if (dataTable != null)
            {
                this.dataGridViewMain.Rows[prev].HeaderCell.Style.BackColor = Color.Empty;
                this.dataGridViewMain.Rows[newValue].HeaderCell.Style.BackColor = Color.LightCoral;
            }

            this.previousFirstLine = newValue;
        }

        private void dataGridViewMain_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var index = e.ColumnIndex;

            if(this._formState == FormStates.Separators && index >= 0 && index < this.dataGridViewMain.Columns.Count)
            {
                // Toggles the column's current checked state in the list; the list's own ItemCheck
                // handler then runs SetColumnEnabling again with the same value.
                var value = !this.checkedList.GetItemChecked(index);

                SetColumnEnabling(index, value);

                this.checkedList.SetItemChecked(index, value);
            }

        }

        private void SetColumnEnabling(int index, bool value)
        {
            var dataTable = this.dataGridViewMain.DataSource as DataTable;

            if (dataTable != null)
            {
                if (value)
                {
                    // The Prefix marks a column as excluded ("disabled") or included (empty);
                    // SetTimeColumnsNames reads it to filter the time choices.
                    dataTable.Columns[index].Prefix = "";
                    this.dataGridViewMain.Columns[index].HeaderCell.Style.BackColor = Color.Empty;
                }
                else
                {
                    dataTable.Columns[index].Prefix = "disabled";
                    this.dataGridViewMain.Columns[index].HeaderCell.Style.BackColor = Color.LightCoral;
                }

                SetTimeColumnsNames(dataTable);
            }
        }

        private void checkBoxFirstLine_CheckedChanged(object sender, EventArgs e)
        {
            this.panelFirstLine.Visible = this.checkBoxFirstLine.Checked;
        }

        private void checkBoxSeparators_CheckedChanged(object sender, EventArgs e)
        {
            this.panelSeparators.Visible = this.checkBoxSeparators.Checked;
        }

        private void checkData_CheckedChanged(object sender, EventArgs e)
        {
            this.panelData.Visible = this.checkData.Checked;
        }

        private void numUpDownLine_ValueChanged(object sender, EventArgs e)
        {
            SetNewFirstLine((int)this.numUpDownLine.Value, false);
        }

        private void checkColumns_CheckedChanged(object sender, EventArgs e)
        {
            this.panelColumns.Visible = this.checkColumns.Checked;
        }

        private void checkedList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // NewValue is the state the item is about to take, so the table flag is updated to
            // match before the list commits the change.
            SetColumnEnabling(e.Index, e.NewValue == CheckState.Checked);
        }
    }
}
