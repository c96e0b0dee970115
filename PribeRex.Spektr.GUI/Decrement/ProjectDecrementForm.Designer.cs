namespace PribeRex.Spektr.GUI.Decrement
{
    partial class ProjectDecrementForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Name",
            "Я"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Column2");
            this.buttonSave = new System.Windows.Forms.Button();
            this.dataGridFinish = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewFrequancy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDecrement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mainChart = new PribeRex.Spektr.GUI.Components.MyChart.MyTChart();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.decrementChart = new PribeRex.Spektr.GUI.Components.MyChart.MyTChart();
            this.panelD = new System.Windows.Forms.Panel();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonAddD = new System.Windows.Forms.Button();
            this.textBoxD = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.panelFreq = new System.Windows.Forms.Panel();
            this.cmbFreq = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panelExp = new System.Windows.Forms.Panel();
            this.cmbHolder = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelData = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridDraft = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDataList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.сolumnDraftDecrement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSetDecrement = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridFinish)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelD.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelFreq.SuspendLayout();
            this.panelExp.SuspendLayout();
            this.panelData.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDraft)).BeginInit();
            this.panel4.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Enabled = false;
            this.buttonSave.Location = new System.Drawing.Point(710, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Зберегти";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridFinish
            // 
            this.dataGridFinish.AllowUserToAddRows = false;
            this.dataGridFinish.AllowUserToDeleteRows = false;
            this.dataGridFinish.AllowUserToResizeRows = false;
            this.dataGridFinish.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridFinish.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewFrequancy,
            this.ColumnDecrement});
            this.dataGridFinish.Dock = System.Windows.Forms.DockStyle.Right;
            this.dataGridFinish.Location = new System.Drawing.Point(512, 0);
            this.dataGridFinish.MultiSelect = false;
            this.dataGridFinish.Name = "dataGridFinish";
            this.dataGridFinish.ReadOnly = true;
            this.dataGridFinish.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridFinish.Size = new System.Drawing.Size(276, 146);
            this.dataGridFinish.TabIndex = 3;
            this.dataGridFinish.Visible = false;
            this.dataGridFinish.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridFinish_DataError);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "№";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 30;
            // 
            // dataGridViewFrequancy
            // 
            this.dataGridViewFrequancy.HeaderText = "Частота, Гц";
            this.dataGridViewFrequancy.Name = "dataGridViewFrequancy";
            this.dataGridViewFrequancy.ReadOnly = true;
            // 
            // ColumnDecrement
            // 
            this.ColumnDecrement.HeaderText = "Декремент";
            this.ColumnDecrement.Name = "ColumnDecrement";
            this.ColumnDecrement.ReadOnly = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(200, 200);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mainChart);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(790, 549);
            this.splitContainer1.SplitterDistance = 226;
            this.splitContainer1.TabIndex = 3;
            // 
            // mainChart
            // 
            this.mainChart.Aspect.View3D = false;
            this.mainChart.Axes.Bottom.EndPosition = 99D;
            this.mainChart.Axes.Bottom.StartPosition = 1D;
            this.mainChart.Axes.Bottom.Title.Caption = "Частота, Гц";
            this.mainChart.Axes.Bottom.Title.Lines = new string[] {
        "Частота, Гц"};
            this.mainChart.Axes.Left.EndPosition = 96D;
            this.mainChart.Axes.Left.StartPosition = 4D;
            this.mainChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainChart.Header.Lines = new string[] {
        ""};
            this.mainChart.Header.Visible = false;
            this.mainChart.Location = new System.Drawing.Point(0, 0);
            this.mainChart.Name = "mainChart";
            this.mainChart.NeedRepaint = false;
            this.mainChart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Middle;
            this.mainChart.SelectionEnabled = false;
            this.mainChart.Size = new System.Drawing.Size(788, 224);
            this.mainChart.TabIndex = 0;
            this.mainChart.Zoom.Allow = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(788, 317);
            this.panel3.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.decrementChart);
            this.groupBox1.Controls.Add(this.panelD);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(788, 317);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Графік згасання амплітуд та апроксимаційна експонента";
            // 
            // decrementChart
            // 
            this.decrementChart.Aspect.View3D = false;
            this.decrementChart.Axes.Bottom.EndPosition = 96D;
            this.decrementChart.Axes.Bottom.StartPosition = 4D;
            this.decrementChart.Axes.Bottom.Title.Caption = "Час, сек";
            this.decrementChart.Axes.Bottom.Title.Lines = new string[] {
        "Час, сек"};
            this.decrementChart.Axes.Left.EndPosition = 94D;
            this.decrementChart.Axes.Left.StartPosition = 6D;
            this.decrementChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.decrementChart.Header.Lines = new string[] {
        ""};
            this.decrementChart.Header.Visible = false;
            this.decrementChart.Location = new System.Drawing.Point(3, 16);
            this.decrementChart.Name = "decrementChart";
            this.decrementChart.NeedRepaint = false;
            this.decrementChart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Middle;
            this.decrementChart.SelectionEnabled = false;
            this.decrementChart.Size = new System.Drawing.Size(782, 271);
            this.decrementChart.TabIndex = 1;
            this.decrementChart.Zoom.Allow = false;
            // 
            // panelD
            // 
            this.panelD.Controls.Add(this.buttonReset);
            this.panelD.Controls.Add(this.buttonAddD);
            this.panelD.Controls.Add(this.textBoxD);
            this.panelD.Controls.Add(this.label4);
            this.panelD.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelD.Location = new System.Drawing.Point(3, 287);
            this.panelD.Name = "panelD";
            this.panelD.Size = new System.Drawing.Size(782, 27);
            this.panelD.TabIndex = 2;
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(228, 3);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 23);
            this.buttonReset.TabIndex = 3;
            this.buttonReset.Text = "Авто";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonAddD
            // 
            this.buttonAddD.Location = new System.Drawing.Point(309, 3);
            this.buttonAddD.Name = "buttonAddD";
            this.buttonAddD.Size = new System.Drawing.Size(75, 23);
            this.buttonAddD.TabIndex = 2;
            this.buttonAddD.Text = "В таблицю";
            this.buttonAddD.UseVisualStyleBackColor = true;
            this.buttonAddD.Click += new System.EventHandler(this.buttonAddD_Click);
            // 
            // textBoxD
            // 
            this.textBoxD.Location = new System.Drawing.Point(77, 3);
            this.textBoxD.Name = "textBoxD";
            this.textBoxD.ReadOnly = true;
            this.textBoxD.Size = new System.Drawing.Size(145, 20);
            this.textBoxD.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Декремент:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(212, 728);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.radioButton1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.radioButton2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panelFreq, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.panelExp, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelData, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.labelComment, 0, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(212, 728);
            this.tableLayoutPanel2.TabIndex = 9;
            // 
            // radioButton1
            // 
            this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radioButton1.Location = new System.Drawing.Point(6, 79);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(200, 24);
            this.radioButton1.TabIndex = 17;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "1. Визначення декрементів";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton2.AutoSize = true;
            this.radioButton2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radioButton2.Location = new System.Drawing.Point(6, 112);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(200, 24);
            this.radioButton2.TabIndex = 16;
            this.radioButton2.Text = "2. Формування таблиці";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // panelFreq
            // 
            this.panelFreq.Controls.Add(this.cmbFreq);
            this.panelFreq.Controls.Add(this.label3);
            this.panelFreq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFreq.Location = new System.Drawing.Point(6, 268);
            this.panelFreq.Name = "panelFreq";
            this.panelFreq.Size = new System.Drawing.Size(200, 44);
            this.panelFreq.TabIndex = 13;
            // 
            // cmbFreq
            // 
            this.cmbFreq.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFreq.FormattingEnabled = true;
            this.cmbFreq.Location = new System.Drawing.Point(0, 22);
            this.cmbFreq.Name = "cmbFreq";
            this.cmbFreq.Size = new System.Drawing.Size(200, 21);
            this.cmbFreq.TabIndex = 10;
            this.cmbFreq.SelectedIndexChanged += new System.EventHandler(this.cmbFreq_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 22);
            this.label3.TabIndex = 8;
            this.label3.Text = "Оберіть частоту:";
            // 
            // panelExp
            // 
            this.panelExp.Controls.Add(this.cmbHolder);
            this.panelExp.Controls.Add(this.label2);
            this.panelExp.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExp.Location = new System.Drawing.Point(6, 6);
            this.panelExp.Name = "panelExp";
            this.panelExp.Size = new System.Drawing.Size(200, 55);
            this.panelExp.TabIndex = 12;
            // 
            // cmbHolder
            // 
            this.cmbHolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbHolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHolder.FormattingEnabled = true;
            this.cmbHolder.Location = new System.Drawing.Point(0, 28);
            this.cmbHolder.Name = "cmbHolder";
            this.cmbHolder.Size = new System.Drawing.Size(200, 21);
            this.cmbHolder.TabIndex = 0;
            this.cmbHolder.SelectedIndexChanged += new System.EventHandler(this.cmbHolder_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "Виберіть експеримент:";
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.listView1);
            this.panelData.Controls.Add(this.label7);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Location = new System.Drawing.Point(6, 321);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(200, 401);
            this.panelData.TabIndex = 2;
            // 
            // listView1
            // 
            this.listView1.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HoverSelection = true;
            listViewItem1.Checked = true;
            listViewItem1.StateImageIndex = 1;
            listViewItem2.StateImageIndex = 0;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.listView1.Location = new System.Drawing.Point(0, 22);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(200, 379);
            this.listView1.TabIndex = 13;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Датчик";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Вісь";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(200, 22);
            this.label7.TabIndex = 7;
            this.label7.Text = "Оберіть датчик:";
            // 
            // labelComment
            // 
            this.labelComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelComment.Location = new System.Drawing.Point(6, 142);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(200, 120);
            this.labelComment.TabIndex = 18;
            this.labelComment.Text = "Оберіть датчики, для яких графіки згасання амплітуд найбільш близькі до експоненти. Коригуйте апроксимаційну експоненту на графіку рухаючи її початок та кінець.";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dataGridDraft);
            this.panel2.Controls.Add(this.dataGridFinish);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(788, 175);
            this.panel2.TabIndex = 4;
            // 
            // dataGridDraft
            // 
            this.dataGridDraft.AllowUserToAddRows = false;
            this.dataGridDraft.AllowUserToDeleteRows = false;
            this.dataGridDraft.AllowUserToResizeRows = false;
            this.dataGridDraft.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridDraft.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.ColumnDataList,
            this.сolumnDraftDecrement,
            this.ColumnSetDecrement});
            this.dataGridDraft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridDraft.Location = new System.Drawing.Point(0, 0);
            this.dataGridDraft.MultiSelect = false;
            this.dataGridDraft.Name = "dataGridDraft";
            this.dataGridDraft.Size = new System.Drawing.Size(512, 146);
            this.dataGridDraft.TabIndex = 4;
            this.dataGridDraft.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridDraft_CellClick);
            this.dataGridDraft.SelectionChanged += new System.EventHandler(this.dataGridDraft_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "№";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 30;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Експеримент";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Частота";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 80;
            // 
            // ColumnDataList
            // 
            this.ColumnDataList.HeaderText = "Датчики";
            this.ColumnDataList.Name = "ColumnDataList";
            this.ColumnDataList.ReadOnly = true;
            this.ColumnDataList.Width = 150;
            // 
            // сolumnDraftDecrement
            // 
            this.сolumnDraftDecrement.HeaderText = "Декремент";
            this.сolumnDraftDecrement.Name = "сolumnDraftDecrement";
            this.сolumnDraftDecrement.ReadOnly = true;
            // 
            // ColumnSetDecrement
            // 
            this.ColumnSetDecrement.HeaderText = "";
            this.ColumnSetDecrement.Name = "ColumnSetDecrement";
            this.ColumnSetDecrement.Width = 80;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.buttonSave);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 146);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(788, 29);
            this.panel4.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "label1";
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 0);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainerMain.Panel1MinSize = 200;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.panel2);
            this.splitContainerMain.Size = new System.Drawing.Size(790, 730);
            this.splitContainerMain.SplitterDistance = 549;
            this.splitContainerMain.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(10, 10);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel1MinSize = 200;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainerMain);
            this.splitContainer2.Size = new System.Drawing.Size(1008, 730);
            this.splitContainer2.SplitterDistance = 214;
            this.splitContainer2.TabIndex = 2;
            // 
            // ProjectDecrementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 750);
            this.Controls.Add(this.splitContainer2);
            this.MinimumSize = new System.Drawing.Size(550, 380);
            this.Name = "ProjectDecrementForm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Аналіз - Визначення декрементів";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridFinish)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelD.ResumeLayout(false);
            this.panelD.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelFreq.ResumeLayout(false);
            this.panelExp.ResumeLayout(false);
            this.panelData.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridDraft)).EndInit();
            this.panel4.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.DataGridView dataGridFinish;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelExp;
        private System.Windows.Forms.ComboBox cmbHolder;
        private System.Windows.Forms.Label label2;
        private PribeRex.Spektr.GUI.Components.MyChart.MyTChart mainChart;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel2;
        private PribeRex.Spektr.GUI.Components.MyChart.MyTChart decrementChart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridDraft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel panelFreq;
        private System.Windows.Forms.ComboBox cmbFreq;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelD;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonAddD;
        private System.Windows.Forms.TextBox textBoxD;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDataList;
        private System.Windows.Forms.DataGridViewTextBoxColumn сolumnDraftDecrement;
        private System.Windows.Forms.DataGridViewButtonColumn ColumnSetDecrement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewFrequancy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDecrement;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelComment;
    }
}
