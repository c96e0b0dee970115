namespace PribeRex.Spektr.GUI.LoadWizard
{
    partial class LoadFileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tChart1 = new Steema.TeeChart.TChart();
            this.line1 = new Steema.TeeChart.Styles.Line();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridViewMain = new System.Windows.Forms.DataGridView();
            this.groupBoxMain = new System.Windows.Forms.GroupBox();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.panelColumns = new System.Windows.Forms.Panel();
            this.checkedList = new System.Windows.Forms.CheckedListBox();
            this.checkColumns = new System.Windows.Forms.CheckBox();
            this.panelData = new System.Windows.Forms.Panel();
            this.numericUpDownFrequancy = new System.Windows.Forms.NumericUpDown();
            this.comboBoxTimeColumn = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.checkData = new System.Windows.Forms.CheckBox();
            this.panelSeparators = new System.Windows.Forms.Panel();
            this.textBoxOther = new System.Windows.Forms.TextBox();
            this.checkBoxTab = new System.Windows.Forms.CheckBox();
            this.checkBoxSpace = new System.Windows.Forms.CheckBox();
            this.checkBoxComma = new System.Windows.Forms.CheckBox();
            this.checkBoxOther = new System.Windows.Forms.CheckBox();
            this.checkBoxDotComma = new System.Windows.Forms.CheckBox();
            this.checkBoxSeparators = new System.Windows.Forms.CheckBox();
            this.panelFirstLine = new System.Windows.Forms.Panel();
            this.numUpDownLine = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxFirstLine = new System.Windows.Forms.CheckBox();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.panelMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).BeginInit();
            this.groupBoxMain.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.panelColumns.SuspendLayout();
            this.panelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequancy)).BeginInit();
            this.panelSeparators.SuspendLayout();
            this.panelFirstLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLine)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(679, 539);
            this.btnNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 22);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Далі";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(598, 539);
            this.btnBack.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 22);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "Назад";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(12, 540);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Відміна";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Controls.Add(this.tChart1);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.groupBoxMain);
            this.panelMain.Location = new System.Drawing.Point(12, 13);
            this.panelMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(825, 519);
            this.panelMain.TabIndex = 9;
            // 
            // tChart1
            // 
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Axes.Bottom.Title.Caption = "Час, с";
            this.tChart1.Axes.Bottom.Title.Lines = new string[] {
        "Час, с"};
            this.tChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tChart1.Header.Visible = false;
            this.tChart1.Legend.Visible = false;
            this.tChart1.Location = new System.Drawing.Point(669, 0);
            this.tChart1.Name = "tChart1";
            this.tChart1.Series.Add(this.line1);
            this.tChart1.Size = new System.Drawing.Size(156, 519);
            this.tChart1.TabIndex = 9;
            this.tChart1.Visible = false;
            // 
            // line1
            // 
            this.line1.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.line1.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(219)))));
            this.line1.Gradient.MiddleColor = System.Drawing.Color.Empty;
            this.line1.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.line1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.line1.ColorEach = false;
            this.line1.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(61)))), ((int)(((byte)(98)))));
            this.line1.Title = "line1";
            this.line1.XValues.DataMember = "X";
            this.line1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.line1.YValues.DataMember = "Y";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridViewMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panel1.Location = new System.Drawing.Point(211, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(458, 519);
            this.panel1.TabIndex = 8;
            // 
            // dataGridViewMain
            // 
            this.dataGridViewMain.AllowUserToAddRows = false;
            this.dataGridViewMain.AllowUserToDeleteRows = false;
            this.dataGridViewMain.AllowUserToResizeColumns = false;
            this.dataGridViewMain.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridViewMain.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridViewMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMain.EnableHeadersVisualStyles = false;
            this.dataGridViewMain.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dataGridViewMain.MultiSelect = false;
            this.dataGridViewMain.Name = "dataGridViewMain";
            this.dataGridViewMain.ReadOnly = true;
            this.dataGridViewMain.RowHeadersWidth = 15;
            this.dataGridViewMain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewMain.RowTemplate.ReadOnly = true;
            this.dataGridViewMain.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewMain.Size = new System.Drawing.Size(458, 519);
            this.dataGridViewMain.TabIndex = 8;
            this.dataGridViewMain.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewMain_ColumnAdded);
            this.dataGridViewMain.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewMain_ColumnHeaderMouseDoubleClick);
            this.dataGridViewMain.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewMain_ColumnWidthChanged);
            this.dataGridViewMain.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewMain_RowHeaderMouseDoubleClick);
            this.dataGridViewMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewMain_Scroll);
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.groupBoxSettings);
            this.groupBoxMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxMain.Location = new System.Drawing.Point(0, 0);
            this.groupBoxMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxMain.Size = new System.Drawing.Size(211, 519);
            this.groupBoxMain.TabIndex = 7;
            this.groupBoxMain.TabStop = false;
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Controls.Add(this.panelColumns);
            this.groupBoxSettings.Controls.Add(this.checkColumns);
            this.groupBoxSettings.Controls.Add(this.panelData);
            this.groupBoxSettings.Controls.Add(this.checkData);
            this.groupBoxSettings.Controls.Add(this.panelSeparators);
            this.groupBoxSettings.Controls.Add(this.checkBoxSeparators);
            this.groupBoxSettings.Controls.Add(this.panelFirstLine);
            this.groupBoxSettings.Controls.Add(this.checkBoxFirstLine);
            this.groupBoxSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSettings.Location = new System.Drawing.Point(3, 17);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(205, 498);
            this.groupBoxSettings.TabIndex = 9;
            this.groupBoxSettings.TabStop = false;
            // 
            // panelColumns
            // 
            this.panelColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelColumns.Controls.Add(this.checkedList);
            this.panelColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelColumns.Enabled = false;
            this.panelColumns.Location = new System.Drawing.Point(3, 423);
            this.panelColumns.Name = "panelColumns";
            this.panelColumns.Size = new System.Drawing.Size(199, 72);
            this.panelColumns.TabIndex = 8;
            // 
            // checkedList
            // 
            this.checkedList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.checkedList.FormattingEnabled = true;
            this.checkedList.Location = new System.Drawing.Point(13, 5);
            this.checkedList.Name = "checkedList";
            this.checkedList.Size = new System.Drawing.Size(158, 49);
            this.checkedList.TabIndex = 0;
            this.checkedList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedList_ItemCheck);
            // 
            // checkColumns
            // 
            this.checkColumns.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkColumns.AutoSize = true;
            this.checkColumns.Checked = true;
            this.checkColumns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkColumns.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkColumns.Location = new System.Drawing.Point(3, 400);
            this.checkColumns.Name = "checkColumns";
            this.checkColumns.Size = new System.Drawing.Size(199, 23);
            this.checkColumns.TabIndex = 7;
            this.checkColumns.Text = "Завантажувати дані";
            this.checkColumns.UseVisualStyleBackColor = true;
            this.checkColumns.CheckedChanged += new System.EventHandler(this.checkColumns_CheckedChanged);
            // 
            // panelData
            // 
            this.panelData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelData.Controls.Add(this.numericUpDownFrequancy);
            this.panelData.Controls.Add(this.comboBoxTimeColumn);
            this.panelData.Controls.Add(this.label2);
            this.panelData.Controls.Add(this.radioButton1);
            this.panelData.Controls.Add(this.radioButton2);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelData.Enabled = false;
            this.panelData.Location = new System.Drawing.Point(3, 291);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(199, 109);
            this.panelData.TabIndex = 6;
            // 
            // numericUpDownFrequancy
            // 
            this.numericUpDownFrequancy.Location = new System.Drawing.Point(13, 78);
            this.numericUpDownFrequancy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numericUpDownFrequancy.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownFrequancy.Name = "numericUpDownFrequancy";
            this.numericUpDownFrequancy.Size = new System.Drawing.Size(109, 20);
            this.numericUpDownFrequancy.TabIndex = 12;
            this.numericUpDownFrequancy.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // comboBoxTimeColumn
            // 
            this.comboBoxTimeColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeColumn.FormattingEnabled = true;
            this.comboBoxTimeColumn.Items.AddRange(new object[] {
            "New"});
            this.comboBoxTimeColumn.Location = new System.Drawing.Point(13, 31);
            this.comboBoxTimeColumn.Name = "comboBoxTimeColumn";
            this.comboBoxTimeColumn.Size = new System.Drawing.Size(155, 21);
            this.comboBoxTimeColumn.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(128, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Гц";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(13, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(96, 17);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Колонка часу:";
            this.radioButton1.UseVisualStyleBackColor = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton2.Location = new System.Drawing.Point(13, 58);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(143, 17);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.Text = "Частота дискретизації:";
            this.radioButton2.UseVisualStyleBackColor = false;
            // 
            // checkData
            // 
            this.checkData.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkData.AutoSize = true;
            this.checkData.Checked = true;
            this.checkData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkData.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkData.Location = new System.Drawing.Point(3, 268);
            this.checkData.Name = "checkData";
            this.checkData.Size = new System.Drawing.Size(199, 23);
            this.checkData.TabIndex = 5;
            this.checkData.Text = "Час";
            this.checkData.UseVisualStyleBackColor = true;
            this.checkData.CheckedChanged += new System.EventHandler(this.checkData_CheckedChanged);
            // 
            // panelSeparators
            // 
            this.panelSeparators.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSeparators.Controls.Add(this.textBoxOther);
            this.panelSeparators.Controls.Add(this.checkBoxTab);
            this.panelSeparators.Controls.Add(this.checkBoxSpace);
            this.panelSeparators.Controls.Add(this.checkBoxComma);
            this.panelSeparators.Controls.Add(this.checkBoxOther);
            this.panelSeparators.Controls.Add(this.checkBoxDotComma);
            this.panelSeparators.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeparators.Location = new System.Drawing.Point(3, 115);
            this.panelSeparators.Name = "panelSeparators";
            this.panelSeparators.Size = new System.Drawing.Size(199, 153);
            this.panelSeparators.TabIndex = 4;
            // 
            // textBoxOther
            // 
            this.textBoxOther.Location = new System.Drawing.Point(13, 126);
            this.textBoxOther.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxOther.Name = "textBoxOther";
            this.textBoxOther.Size = new System.Drawing.Size(158, 20);
            this.textBoxOther.TabIndex = 5;
            this.textBoxOther.TextChanged += new System.EventHandler(this.textBoxOther_TextChanged);
            // 
            // checkBoxTab
            // 
            this.checkBoxTab.AutoSize = true;
            this.checkBoxTab.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxTab.Checked = true;
            this.checkBoxTab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTab.Enabled = false;
            this.checkBoxTab.Location = new System.Drawing.Point(13, 7);
            this.checkBoxTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxTab.Name = "checkBoxTab";
            this.checkBoxTab.Size = new System.Drawing.Size(76, 17);
            this.checkBoxTab.TabIndex = 0;
            this.checkBoxTab.Text = "Табуляція";
            this.checkBoxTab.UseVisualStyleBackColor = false;
            this.checkBoxTab.CheckedChanged += new System.EventHandler(this.checkBoxSeparator_CheckedChanged);
            // 
            // checkBoxSpace
            // 
            this.checkBoxSpace.AutoSize = true;
            this.checkBoxSpace.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxSpace.Location = new System.Drawing.Point(13, 32);
            this.checkBoxSpace.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxSpace.Name = "checkBoxSpace";
            this.checkBoxSpace.Size = new System.Drawing.Size(60, 17);
            this.checkBoxSpace.TabIndex = 1;
            this.checkBoxSpace.Text = "Пробіл";
            this.checkBoxSpace.UseVisualStyleBackColor = false;
            this.checkBoxSpace.CheckedChanged += new System.EventHandler(this.checkBoxSeparator_CheckedChanged);
            // 
            // checkBoxComma
            // 
            this.checkBoxComma.AutoSize = true;
            this.checkBoxComma.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxComma.Location = new System.Drawing.Point(13, 80);
            this.checkBoxComma.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxComma.Name = "checkBoxComma";
            this.checkBoxComma.Size = new System.Drawing.Size(53, 17);
            this.checkBoxComma.TabIndex = 3;
            this.checkBoxComma.Text = "Кома";
            this.checkBoxComma.UseVisualStyleBackColor = false;
            this.checkBoxComma.CheckedChanged += new System.EventHandler(this.checkBoxSeparator_CheckedChanged);
            // 
            // checkBoxOther
            // 
            this.checkBoxOther.AutoSize = true;
            this.checkBoxOther.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxOther.Location = new System.Drawing.Point(13, 105);
            this.checkBoxOther.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxOther.Name = "checkBoxOther";
            this.checkBoxOther.Size = new System.Drawing.Size(121, 17);
            this.checkBoxOther.TabIndex = 4;
            this.checkBoxOther.Text = "Інші (через пробіл):";
            this.checkBoxOther.UseVisualStyleBackColor = false;
            this.checkBoxOther.CheckedChanged += new System.EventHandler(this.checkBoxSeparator_CheckedChanged);
            // 
            // checkBoxDotComma
            // 
            this.checkBoxDotComma.AutoSize = true;
            this.checkBoxDotComma.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxDotComma.Location = new System.Drawing.Point(13, 55);
            this.checkBoxDotComma.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkBoxDotComma.Name = "checkBoxDotComma";
            this.checkBoxDotComma.Size = new System.Drawing.Size(109, 17);
            this.checkBoxDotComma.TabIndex = 2;
            this.checkBoxDotComma.Text = "Крапка з комою";
            this.checkBoxDotComma.UseVisualStyleBackColor = false;
            this.checkBoxDotComma.CheckedChanged += new System.EventHandler(this.checkBoxSeparator_CheckedChanged);
            // 
            // checkBoxSeparators
            // 
            this.checkBoxSeparators.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSeparators.AutoSize = true;
            this.checkBoxSeparators.Checked = true;
            this.checkBoxSeparators.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSeparators.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxSeparators.Location = new System.Drawing.Point(3, 92);
            this.checkBoxSeparators.Name = "checkBoxSeparators";
            this.checkBoxSeparators.Size = new System.Drawing.Size(199, 23);
            this.checkBoxSeparators.TabIndex = 3;
            this.checkBoxSeparators.Text = "Розділові знаки";
            this.checkBoxSeparators.UseVisualStyleBackColor = true;
            this.checkBoxSeparators.CheckedChanged += new System.EventHandler(this.checkBoxSeparators_CheckedChanged);
            // 
            // panelFirstLine
            // 
            this.panelFirstLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFirstLine.Controls.Add(this.numUpDownLine);
            this.panelFirstLine.Controls.Add(this.label1);
            this.panelFirstLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFirstLine.Location = new System.Drawing.Point(3, 39);
            this.panelFirstLine.Name = "panelFirstLine";
            this.panelFirstLine.Size = new System.Drawing.Size(199, 53);
            this.panelFirstLine.TabIndex = 2;
            // 
            // numUpDownLine
            // 
            this.numUpDownLine.Location = new System.Drawing.Point(13, 25);
            this.numUpDownLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numUpDownLine.Name = "numUpDownLine";
            this.numUpDownLine.Size = new System.Drawing.Size(84, 20);
            this.numUpDownLine.TabIndex = 0;
            this.numUpDownLine.ValueChanged += new System.EventHandler(this.numUpDownLine_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Розпочати імпорт з рядка:";
            // 
            // checkBoxFirstLine
            // 
            this.checkBoxFirstLine.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFirstLine.AutoSize = true;
            this.checkBoxFirstLine.Checked = true;
            this.checkBoxFirstLine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFirstLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxFirstLine.Location = new System.Drawing.Point(3, 16);
            this.checkBoxFirstLine.Name = "checkBoxFirstLine";
            this.checkBoxFirstLine.Size = new System.Drawing.Size(199, 23);
            this.checkBoxFirstLine.TabIndex = 1;
            this.checkBoxFirstLine.Text = "Початковий рядок";
            this.checkBoxFirstLine.UseVisualStyleBackColor = true;
            this.checkBoxFirstLine.CheckedChanged += new System.EventHandler(this.checkBoxFirstLine_CheckedChanged);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinish.Enabled = false;
            this.buttonFinish.Location = new System.Drawing.Point(762, 539);
            this.buttonFinish.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(75, 22);
            this.buttonFinish.TabIndex = 10;
            this.buttonFinish.Text = "Готово";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // LoadFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 574);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(360, 400);
            this.Name = "LoadFileForm";
            this.Text = "Імпорт даних";
            this.Load += new System.EventHandler(this.LoadFileForm_Load);
            this.panelMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).EndInit();
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.panelColumns.ResumeLayout(false);
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequancy)).EndInit();
            this.panelSeparators.ResumeLayout(false);
            this.panelSeparators.PerformLayout();
            this.panelFirstLine.ResumeLayout(false);
            this.panelFirstLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownLine)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dataGridViewMain;
        private System.Windows.Forms.GroupBox groupBoxMain;
        private System.Windows.Forms.CheckBox checkBoxTab;
        private System.Windows.Forms.CheckBox checkBoxSpace;
        private System.Windows.Forms.TextBox textBoxOther;
        private System.Windows.Forms.CheckBox checkBoxDotComma;
        private System.Windows.Forms.CheckBox checkBoxOther;
        private System.Windows.Forms.CheckBox checkBoxComma;
        private System.Windows.Forms.NumericUpDown numUpDownLine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ComboBox comboBoxTimeColumn;
        private Steema.TeeChart.TChart tChart1;
        private Steema.TeeChart.Styles.Line line1;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.CheckBox checkData;
        private System.Windows.Forms.Panel panelSeparators;
        private System.Windows.Forms.CheckBox checkBoxSeparators;
        private System.Windows.Forms.Panel panelFirstLine;
        private System.Windows.Forms.CheckBox checkBoxFirstLine;
        private System.Windows.Forms.NumericUpDown numericUpDownFrequancy;
        private System.Windows.Forms.CheckBox checkColumns;
        private System.Windows.Forms.Panel panelColumns;
        private System.Windows.Forms.CheckedListBox checkedList;
    }
}
