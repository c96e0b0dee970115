/*
 * Picks the natural frequencies of one experiment. Lines placed on the upper spectrum chart become
 * SelfFrequancy entries in the model, the checked list mirrors those entries, and Apply writes the
 * accepted ones into the project results. Each chart line keeps its SelfFrequancy in Tag, and that
 * is how added, moved and deleted lines map back to model entries. PrepareForm must run before any
 * handler fires, because every handler goes through _model. The lower chart shows the spectrum
 * family of the frequency selected in the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.DomainObjects.Utils;
using PribeRex.Spektr.GUI.Components.ChartComponents;
using PribeRex.Spektr.GUI.Components.MyChart;
using PribeRex.Spektr.GUI.Helpers;
using PribeRex.Spektr.GUI.Interfaces;

namespace PribeRex.Spektr.GUI.Analysis
{
    /// <summary>
    /// Визначення власних частот експерименту: частоти обираються лініями на спектрах,
    /// прийняті записуються в результати проекту.
    /// </summary>
    public class FrequancyForm : Form, IDataHolderForm
    {
        private FrequancyModel _model;

        private MyTChart chartSpektr;
        private MyTChart chartFamily;
        private SplitContainer splitContainer;
        private Panel panelSettings;
        private Label labelData;
        private ComboBox cmbData;
        private Label labelOffset;
        private NumericUpDown numOffset;
        private Label labelCount;
        private NumericUpDown numCount;
        private GroupBox groupFrequancies;
        private CheckedListBox listFrequancies;
        private Panel panelButtons;
        private Button buttonApply;
        private Button buttonClose;

        private IContainer components = null;

        public FrequancyForm()
        {
            InitializeComponent();
            // These handlers also fire for the lines that PrepareForm adds for frequencies already
            // in the model. Lines_ComponentAdded tells those lines apart by their non-null Tag.
            chartSpektr.Lines.ComponentAdded += Lines_ComponentAdded;
            chartSpektr.Lines.ComponentChanged += Lines_ComponentChanged;
            chartSpektr.Lines.ComponentDeleted += Lines_ComponentDeleted;
        }

        public DataHolder Holder
        {
            get { return _model.Holder; }
        }

        public void PrepareForm(DataHolder holder)
        {
            _model = new FrequancyModel(holder);
            Text = "Власні частоти - " + holder.Name;
            cmbData.Items.Clear();
            foreach (var data in holder.DataList)
            {
                cmbData.Items.Add(data);
            }
            // The holder needs at least one data series, because setting index 0 on an empty
            // ComboBox throws.
            cmbData.SelectedIndex = 0;

            SpektrResultChartHelper.DrawSpektrChart(chartSpektr, _model.GetSpektrResults());
            chartSpektr.SetLineSelection();
            foreach (var frequancy in _model.Frequancies)
            {
                // Each existing frequency is passed as the line's tag, so Lines_ComponentAdded
                // ignores these lines instead of creating duplicates.
                chartSpektr.Lines.Add(frequancy.Value, frequancy);
            }
            FillFrequancies();
        }

        private void FillFrequancies()
        {
            listFrequancies.Items.Clear();
            foreach (var frequancy in _model.Frequancies)
            {
                // List positions follow the order of _model.Frequancies. The ItemCheck and
                // SelectedIndexChanged handlers rely on that match, because they index the model
                // by list position.
                listFrequancies.Items.Add(frequancy.Value.ToString(Constans.FrequancyFormat) + " Гц - " + frequancy.Description, frequancy.Accepted);
            }
        }

        private void Lines_ComponentAdded(MyChartComponentBase e)
        {
            // Only lines that the user drew are untagged, so these are the only lines that create
            // a new frequency.
            if (e.Tag != null) return;
            var line = (MyChartLine)e;
            var data = (MyData)cmbData.SelectedItem;
            var spektr = _model.GetSpektrResults().First().Settings;
            // The frequency range comes from the first spectrum result, and the offset and
            // spectrum count come from the current control values.
            var settings = new SpektrFamilySettings(spektr.MinHz, spektr.MaxHz, (double)numOffset.Value, (int)numCount.Value);
            var frequancy = new SelfFrequancy(line.Pos.Argument, data, _model.GetSpektrsFamily(data, settings)) { Accepted = true };
            line.Tag = frequancy;
            _model.Frequancies.Add(frequancy);
            FillFrequancies();
        }

        private void Lines_ComponentChanged(MyChartComponentBase e)
        {
            var line = (MyChartLine)e;
            ((SelfFrequancy)line.Tag).Value = line.Pos.Argument;
            FillFrequancies();
        }

        private void Lines_ComponentDeleted(MyChartComponentBase e)
        {
            _model.Frequancies.Remove((SelfFrequancy)e.Tag);
            FillFrequancies();
        }

        private void listFrequancies_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the box changes, so the new state is read from NewValue
            // and not from the list.
            _model.Frequancies[e.Index].Accepted = e.NewValue == CheckState.Checked;
        }

        private void listFrequancies_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listFrequancies.SelectedIndex == -1) return;
            var frequancy = _model.Frequancies[listFrequancies.SelectedIndex];
            SpektrResultChartHelper.DrawSpektrChart(chartFamily, frequancy.Family.GetSpektrzFamily(), false, true);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            var project = _model.Holder.Project;
            // The current results are copied before CleanResults so that matching entries can
            // still be found afterwards.
            var held = project.Result.Frequancies.ToList();
            project.CleanResults(_model.Holder);
            foreach (var frequancy in _model.Frequancies.Where(x => x.Accepted))
            {
                // An existing result is reused only when its family data is the same object and
                // its value is exactly equal. A line moved by any amount therefore produces a new
                // ResultFrequancy.
                var kept = held.FirstOrDefault(x => x.Family.Data == frequancy.Data && x.Value.Equals(frequancy.Value));
                project.Result.Frequancies.Add(kept ?? new ResultFrequancy(frequancy.Value, frequancy.Data, frequancy.Family));
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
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
            this.chartSpektr = new MyTChart();
            this.chartFamily = new MyTChart();
            this.splitContainer = new SplitContainer();
            this.panelSettings = new Panel();
            this.labelData = new Label();
            this.cmbData = new ComboBox();
            this.labelOffset = new Label();
            this.numOffset = new NumericUpDown();
            this.labelCount = new Label();
            this.numCount = new NumericUpDown();
            this.groupFrequancies = new GroupBox();
            this.listFrequancies = new CheckedListBox();
            this.panelButtons = new Panel();
            this.buttonApply = new Button();
            this.buttonClose = new Button();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelSettings.SuspendLayout();
            ((ISupportInitialize)(this.numOffset)).BeginInit();
            ((ISupportInitialize)(this.numCount)).BeginInit();
            this.groupFrequancies.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartSpektr
            // 
            this.chartSpektr.Aspect.View3D = false;
            this.chartSpektr.Axes.Bottom.Title.Caption = "Частота, Гц";
            this.chartSpektr.Dock = DockStyle.Fill;
            this.chartSpektr.Header.Visible = false;
            this.chartSpektr.Legend.Visible = false;
            this.chartSpektr.Lines.AddNew = true;
            this.chartSpektr.Name = "chartSpektr";
            // 
            // chartFamily
            // 
            this.chartFamily.Aspect.View3D = false;
            this.chartFamily.Axes.Bottom.Title.Caption = "Частота, Гц";
            this.chartFamily.Dock = DockStyle.Fill;
            this.chartFamily.Header.Text = "Сімейство спектрів";
            this.chartFamily.Legend.Visible = false;
            this.chartFamily.Name = "chartFamily";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.chartSpektr);
            this.splitContainer.Panel2.Controls.Add(this.chartFamily);
            this.splitContainer.Size = new Size(700, 560);
            this.splitContainer.SplitterDistance = 300;
            // 
            // panelSettings
            // 
            this.panelSettings.Controls.Add(this.labelData);
            this.panelSettings.Controls.Add(this.cmbData);
            this.panelSettings.Controls.Add(this.labelOffset);
            this.panelSettings.Controls.Add(this.numOffset);
            this.panelSettings.Controls.Add(this.labelCount);
            this.panelSettings.Controls.Add(this.numCount);
            this.panelSettings.Dock = DockStyle.Top;
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new Size(930, 32);
            this.labelData.AutoSize = true;
            this.labelData.Location = new Point(8, 9);
            this.labelData.Text = "Датчик:";
            this.cmbData.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbData.Location = new Point(70, 5);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new Size(180, 21);
            this.labelOffset.AutoSize = true;
            this.labelOffset.Location = new Point(270, 9);
            this.labelOffset.Text = "Зсув, %:";
            this.numOffset.Location = new Point(330, 5);
            this.numOffset.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numOffset.Name = "numOffset";
            this.numOffset.Size = new Size(60, 20);
            this.numOffset.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new Point(410, 9);
            this.labelCount.Text = "Кількість спектрів:";
            this.numCount.Location = new Point(530, 5);
            this.numCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCount.Name = "numCount";
            this.numCount.Size = new Size(60, 20);
            this.numCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // groupFrequancies
            // 
            this.groupFrequancies.Controls.Add(this.listFrequancies);
            this.groupFrequancies.Controls.Add(this.panelButtons);
            this.groupFrequancies.Dock = DockStyle.Right;
            this.groupFrequancies.Name = "groupFrequancies";
            this.groupFrequancies.Size = new Size(230, 560);
            this.groupFrequancies.Text = "Власні частоти";
            // 
            // listFrequancies
            // 
            this.listFrequancies.Dock = DockStyle.Fill;
            this.listFrequancies.Name = "listFrequancies";
            this.listFrequancies.ItemCheck += new ItemCheckEventHandler(this.listFrequancies_ItemCheck);
            this.listFrequancies.SelectedIndexChanged += new EventHandler(this.listFrequancies_SelectedIndexChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonApply);
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(224, 35);
            this.buttonClose.Location = new Point(6, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(98, 23);
            this.buttonClose.Text = "Закрити вікно";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonApply.Location = new Point(120, 6);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new Size(98, 23);
            this.buttonApply.Text = "Примінити";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            // 
            // FrequancyForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(930, 592);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.groupFrequancies);
            this.Controls.Add(this.panelSettings);
            this.Name = "FrequancyForm";
            this.Text = "Власні частоти";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            ((ISupportInitialize)(this.numOffset)).EndInit();
            ((ISupportInitialize)(this.numCount)).EndInit();
            this.groupFrequancies.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
