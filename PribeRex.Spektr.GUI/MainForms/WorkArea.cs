/*
 * Shows one DataHolder as a chart over time and lets the user cut a time range out of it as a new
 * holder in the same project. PrepareForm stores the holder and takes its name as the window
 * title, then ApplySettings has MyDataChartHelper set up and draw the chart before asking for a
 * repaint. The toolbar starts hidden and is exposed through the ToolStrip property for the caller
 * to show. Holder stays null until PrepareForm runs, so the buttons and NodeSelected need it to
 * have run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Utils.Extensions;
using PribeRex.Spektr.GUI.Components.MyChart;
using PribeRex.Spektr.GUI.Helpers;
using PribeRex.Spektr.GUI.Interfaces;

namespace PribeRex.Spektr.GUI.MainForms
{
    /// <summary>
    /// Вікно даних одного файлу або експерименту: графік усіх каналів за часом та виділення
    /// області, з якої створюється експеримент.
    /// </summary>
    public class WorkArea : Form, IDataHolderForm, IChildWindow
    {
        private MyTChart chart;
        private ToolStrip toolStrip;
        private ToolStripButton buttonSelectArea;
        private ToolStripButton buttonExperiment;

        private IContainer components = null;

        public WorkArea()
        {
            InitializeComponent();
        }

        public DataHolder Holder { get; private set; }

        public ToolStrip ToolStrip
        {
            get { return toolStrip; }
        }

        public void PrepareForm(DataHolder holder)
        {
            Holder = holder;
            Text = holder.Name;
            ApplySettings(holder);
        }

        public void ApplySettings(DataHolder holder)
        {
            MyDataChartHelper.SetupChart(chart, holder);
            MyDataChartHelper.DrawChart(chart, holder);
            chart.NeedRepaint = true;
            chart.Invalidate();
        }

        public void NodeSelected()
        {
            Text = Holder.Name;
        }

        private void buttonSelectArea_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked before Click is raised, so Checked here is the state the
            // user just chose.
            if (buttonSelectArea.Checked)
            {
                // With no area yet, the first one spans the whole record from the first to the
                // last time sample, so Time must not be empty.
                if (!chart.Area.Any())
                    chart.Area.Add(Holder.Time.First(), Holder.Time.Last());
                chart.SetAreaSelection();
            }
            else
            {
                chart.CancelSelection();
            }
            chart.Invalidate();
        }

        private void buttonExperiment_Click(object sender, EventArgs e)
        {
            double first, last;
            // Without a selected area the button does nothing.
            if (chart.GetSelectedArea(out first, out last))
            {
                // The selected bounds are time values, mapped to the nearest sample indices before
                // the holder is sliced.
                var subHolder = Holder.GetSubHolder(Holder.GetNearestTimeIndex(first), Holder.GetNearestTimeIndex(last));
                Holder.Project.AddDataHolder(subHolder);
                MainForm.Instance.UpdateProjectTree();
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
            this.chart = new MyTChart();
            this.toolStrip = new ToolStrip();
            this.buttonSelectArea = new ToolStripButton();
            this.buttonExperiment = new ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.Aspect.View3D = false;
            this.chart.Axes.Bottom.Title.Caption = "Час, с";
            this.chart.Dock = DockStyle.Fill;
            this.chart.Legend.Visible = false;
            this.chart.Name = "chart";
            this.chart.Area.AddNew = true;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.buttonSelectArea,
            this.buttonExperiment});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Visible = false;
            // 
            // buttonSelectArea
            // 
            this.buttonSelectArea.CheckOnClick = true;
            this.buttonSelectArea.Name = "buttonSelectArea";
            this.buttonSelectArea.Text = "Виділити область";
            this.buttonSelectArea.Click += new EventHandler(this.buttonSelectArea_Click);
            // 
            // buttonExperiment
            // 
            this.buttonExperiment.Name = "buttonExperiment";
            this.buttonExperiment.Text = "Створити експеримент";
            this.buttonExperiment.Click += new EventHandler(this.buttonExperiment_Click);
            // 
            // WorkArea
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 450);
            this.Controls.Add(this.chart);
            this.Controls.Add(this.toolStrip);
            this.Name = "WorkArea";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
