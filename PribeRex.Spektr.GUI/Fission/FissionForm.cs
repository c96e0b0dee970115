/*
 * Shows a single window with every channel's curve on the upper chart and, below it, one point per
 * visible channel at its set position for the time under a vertical cursor. PrepareForm must run
 * first: it stores the holder, fills the checked list, fixes the lower chart's vertical range and
 * draws the curves. Cursor moves, check boxes and the Set button then change DataFission objects
 * in place and redraw the lower chart at the cursor's nearest time index.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Utils.Extensions;
using PribeRex.Spektr.GUI.Interfaces;
using Steema.TeeChart.Styles;
using Series = Steema.TeeChart.Styles.Series;

namespace PribeRex.Spektr.GUI.Fission
{
    /// <summary>
    /// Holder is set only by PrepareForm, and the cursor, check and Set handlers all read it, so
    /// they rely on PrepareForm having run first.
    /// </summary>
    public class FissionForm : Form, IDataHolderForm
    {
        /// <summary>
        /// Shared instance, replaced with a new form when none exists yet or the last one was
        /// disposed on closing.
        /// </summary>
        private static FissionForm _inst;
        /// <summary>
        /// Builds the form through the private constructor on first use, or again after FormClosing
        /// has disposed the last one; a caller still has to call PrepareForm on the returned form.
        /// </summary>
        public static FissionForm Instance
        {
            get
            {
                if (_inst == null || _inst.IsDisposed)
                    _inst = new FissionForm();
                return _inst;
            }
        }
        /// <summary>
        /// Stays null until PrepareForm assigns it, and is replaced on each later call.
        /// </summary>
        public DataHolder Holder { get; private set; }
        private IContainer components = null;
        
        private FissionForm()
        {
            InitializeComponent();
        }

        public void PrepareForm(DataHolder holder)
        {
            // The handler is removed before the holder changes so cursor moves cannot redraw from
            // a half-prepared form, and so repeated calls on the same instance never subscribe it
            // twice.
            cursorTool1.Change -= cursorTool1_Change;
            Holder = holder;
            // Runs before FillList, which reads each channel's Fission object for the list items.
            holder.CheckFisson();
            FillList(holder);
            // The lower chart's vertical range is fixed here, once per holder, before any point is
            // plotted at a cursor position.
            SetChartMinMax(holder);
            
            DrawDataChart(holder);
            
            // The designer adds line1 to the lower chart, so the count is normally one here; the
            // lower chart is first filled only when the cursor moves or a list handler fires.
            if (tChartFission.Series.Count > 0)
            {
                cursorTool1.Change += cursorTool1_Change;
            }
        }

        private void FillList(DataHolder holder)
        {
            listBoxData.Items.Clear();
            foreach (var data in holder.DataList)
            {
                // Each item is the channel's DataFission object, checked according to its Visible
                // flag; the handlers below cast items back to DataFission and change them in
                // place.
                listBoxData.Items.Add(data.Fission, data.Fission.Visible);
            }
        }

        /// <summary>
        /// With a null holder the left axis keeps the designer's fixed range.
        /// </summary>
        private void SetChartMinMax(DataHolder holder)
        {
            if (holder != null)
            {
                // Scans every value of every channel for the overall extremes, e.g. values 3, 7
                // and -1 give a fixed left axis from -1 to 7 that stays put as the cursor moves;
                // with no values the seeds Double.MaxValue and Double.MinValue are what get
                // assigned.
                var minValue = Double.MaxValue;
                var maxValue = Double.MinValue;

                foreach (var data in holder.DataList)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        var v = data[i];
                        if (v < minValue) minValue = v;
                        if (v > maxValue) maxValue = v;
                    }
                }

                tChartFission.Axes.Left.AutomaticMaximum = false;
                tChartFission.Axes.Left.AutomaticMinimum = false;
                
                tChartFission.Axes.Left.Minimum = minValue;
                tChartFission.Axes.Left.Maximum = maxValue;
            }
        }
        
        private void cursorTool1_Change(object sender, Steema.TeeChart.Tools.CursorChangeEventArgs e)
        {
            // The single index from the cursor's X on the upper chart is then read from every
            // visible channel in DrawFissionChart.
            var position = Holder.GetNearestTimeIndex(e.XValue);
            DrawFissionChart(Holder, position);
        }

        private void DrawDataChart(DataHolder holder)
        {
            // Clearing also drops the designer's fastLine2, so the upper chart ends up with
            // exactly one series per channel.
            tChartData.Series.Clear();
            foreach (var data in holder.DataList)
            {
                tChartData.Series.Add(Helpers.MyDataHelpers.MyDataHelper.ToSpektrSeries(data));
            }
        }

        /// <summary>
        /// Always refills the first series of the lower chart. A new Line is created only when that
        /// chart has no series, so the designer's dashed styling applies only while line1 is still
        /// present.
        /// </summary>
        private void DrawFissionChart(DataHolder holder, int position)
        {
            if (tChartFission.Series.Count == 0)
            {
                tChartFission.Series.Add(new Steema.TeeChart.Styles.Line());
            }

            var chartSeries = tChartFission[0];

            // BeginUpdate and EndUpdate batch the clear and refill into one repaint.
            chartSeries.BeginUpdate();
            chartSeries.Clear();
            // Only visible channels are plotted, sorted by position so the line joins points from
            // left to right; each point's X is the position, its Y the channel value at the time
            // index and its color the channel's style color.
            foreach (var data in holder.DataList
                .Where(x=>x.Fission.Visible)
                .OrderBy(x=>x.Fission.Position))
            {
                // For example, a channel at position 5 with value 2 and one at position 1 with
                // value 8 give the points (1, 8) and then (5, 2).
                chartSeries.Add(data.Fission.Position, data[position], data.Settings.Style.Color);
            }
            chartSeries.EndUpdate();
        }
        
        /// <summary>
        /// Dispose runs while the form is closing, so any later use of this instance fails and
        /// callers must go through Instance.
        /// </summary>
        private void FissionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaching the handler and disposing here makes Instance build a fresh form on the
            // next request.
            cursorTool1.Change -= cursorTool1_Change;
            Dispose();
        }

        private void listBoxData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only copies the selected channel's position into the box; nothing changes until Set
            // is clicked.
            if (listBoxData.SelectedIndex != -1)
            {
                var fission = listBoxData.SelectedItem as DataFission;
                if (fission != null)
                {
                    // The position must fall within the control's range of 0 to 10000, since
                    // assigning a value outside it throws.
                    numericUpDownPosition.Value = (decimal) fission.Position;
                }
            }
        }

        private void buttonSetPosition_Click(object sender, EventArgs e)
        {
            if (listBoxData.SelectedIndex != -1)
            {
                var fission = listBoxData.SelectedItem as DataFission;
                if (fission != null)
                {
                    // The control limits the value to 0 through 10000, so the stored position
                    // always lies in that range.
                    fission.Position = (double) numericUpDownPosition.Value;
                    // Repaints the list so its items redraw after the position change, then
                    // replots at the cursor's current time.
                    listBoxData.Invalidate();
                    DrawFissionChart(Holder, Holder.GetNearestTimeIndex(cursorTool1.XValue));
                }
            }
        }

        private void listBoxData_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index != -1)
            {
                // Items are the DataFission objects added by FillList, so changing one here
                // changes the channel's own state.
                var fission = listBoxData.Items[e.Index] as DataFission;
                if (fission != null)
                {
                    // ItemCheck fires before the check state changes, so the new state comes from
                    // e.NewValue rather than from the list itself.
                    fission.Visible = e.NewValue == CheckState.Checked;
                    DrawFissionChart(Holder, Holder.GetNearestTimeIndex(cursorTool1.XValue));
                }
            }
        }

        /// <summary>
        /// components stays null because the designer code never creates it; the controls
        /// themselves are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The cursor tool is attached to the upper chart, so its X value is in the data chart's
        /// units. The lower chart's fixed left range of 648 to 1054 is overwritten by
        /// SetChartMinMax whenever a holder is prepared.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tChartData = new Steema.TeeChart.TChart();
            this.fastLine2 = new Steema.TeeChart.Styles.FastLine();
            this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxData = new System.Windows.Forms.CheckedListBox();
            this.buttonSetPosition = new System.Windows.Forms.Button();
            this.numericUpDownPosition = new System.Windows.Forms.NumericUpDown();
            this.tChartFission = new Steema.TeeChart.TChart();
            this.line1 = new Steema.TeeChart.Styles.Line();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 127);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tChartData);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tChartFission);
            this.splitContainer1.Size = new System.Drawing.Size(969, 393);
            this.splitContainer1.SplitterDistance = 228;
            this.splitContainer1.TabIndex = 0;
            // 
            // tChartData
            // 
            this.tChartData.Aspect.View3D = false;
            this.tChartData.Axes.Bottom.EndPosition = 98D;
            this.tChartData.Axes.Bottom.StartPosition = 2D;
            this.tChartData.Axes.Left.EndPosition = 98D;
            this.tChartData.Axes.Left.StartPosition = 2D;
            this.tChartData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tChartData.Header.Lines = new string[] {
        "Данные"};
            this.tChartData.Legend.Visible = false;
            this.tChartData.Location = new System.Drawing.Point(0, 0);
            this.tChartData.Name = "tChartData";
            this.tChartData.Series.AddRange(new Steema.TeeChart.Styles.Series[] {
            this.fastLine2});
            this.tChartData.Size = new System.Drawing.Size(967, 226);
            this.tChartData.TabIndex = 0;
            this.tChartData.TabStop = false;
            this.tChartData.Tools.Add(this.cursorTool1);
            // 
            // fastLine2
            // 
            this.fastLine2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.fastLine2.ColorEach = false;
            this.fastLine2.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.fastLine2.Title = "fastLine1";
            this.fastLine2.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.DontPaint;
            this.fastLine2.XValues.DataMember = "X";
            this.fastLine2.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine2.YValues.DataMember = "Y";
            // 
            // cursorTool1
            // 
            this.cursorTool1.Pen.Color = System.Drawing.Color.Maroon;
            this.cursorTool1.Pen.Width = 2;
            this.cursorTool1.Style = Steema.TeeChart.Tools.CursorToolStyles.Vertical;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxData);
            this.groupBox1.Controls.Add(this.buttonSetPosition);
            this.groupBox1.Controls.Add(this.numericUpDownPosition);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(969, 127);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Настройки";
            // 
            // listBoxData
            // 
            this.listBoxData.FormattingEnabled = true;
            this.listBoxData.Location = new System.Drawing.Point(11, 19);
            this.listBoxData.Name = "listBoxData";
            this.listBoxData.Size = new System.Drawing.Size(120, 94);
            this.listBoxData.TabIndex = 1;
            this.listBoxData.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listBoxData_ItemCheck);
            this.listBoxData.SelectedIndexChanged += new System.EventHandler(this.listBoxData_SelectedIndexChanged);
            // 
            // buttonSetPosition
            // 
            this.buttonSetPosition.Location = new System.Drawing.Point(137, 45);
            this.buttonSetPosition.Name = "buttonSetPosition";
            this.buttonSetPosition.Size = new System.Drawing.Size(75, 23);
            this.buttonSetPosition.TabIndex = 3;
            this.buttonSetPosition.Text = "Set";
            this.buttonSetPosition.UseVisualStyleBackColor = true;
            this.buttonSetPosition.Click += new System.EventHandler(this.buttonSetPosition_Click);
            // 
            // numericUpDownPosition
            // 
            this.numericUpDownPosition.Location = new System.Drawing.Point(137, 19);
            this.numericUpDownPosition.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownPosition.Name = "numericUpDownPosition";
            this.numericUpDownPosition.Size = new System.Drawing.Size(75, 20);
            this.numericUpDownPosition.TabIndex = 2;
            // 
            // tChartFission
            // 
            this.tChartFission.Aspect.View3D = false;
            this.tChartFission.Axes.Bottom.EndPosition = 98D;
            this.tChartFission.Axes.Bottom.StartPosition = 2D;
            this.tChartFission.Axes.Left.Automatic = false;
            this.tChartFission.Axes.Left.AutomaticMaximum = false;
            this.tChartFission.Axes.Left.AutomaticMinimum = false;
            this.tChartFission.Axes.Left.EndPosition = 96D;
            this.tChartFission.Axes.Left.Maximum = 1054D;
            this.tChartFission.Axes.Left.Minimum = 648D;
            this.tChartFission.Axes.Left.StartPosition = 4D;
            this.tChartFission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tChartFission.Header.Lines = new string[] {
        "Распределение"};
            this.tChartFission.Legend.Visible = false;
            this.tChartFission.Location = new System.Drawing.Point(0, 0);
            this.tChartFission.Name = "tChartFission";
            this.tChartFission.Series.AddRange(new Steema.TeeChart.Styles.Series[] {
            this.line1});
            this.tChartFission.Size = new System.Drawing.Size(967, 159);
            this.tChartFission.TabIndex = 0;
            this.tChartFission.TabStop = false;
            // 
            // line1
            // 
            this.line1.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.line1.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(219)))));
            this.line1.Gradient.MiddleColor = System.Drawing.Color.Empty;
            this.line1.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.line1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(102)))), ((int)(((byte)(163)))));
            this.line1.ColorEach = false;
            this.line1.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(94)))), ((int)(((byte)(32)))));
            this.line1.LinePen.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line1.LinePen.Width = 2;
            this.line1.Marks.Font.Brush.Color = System.Drawing.Color.Navy;
            this.line1.Marks.Visible = true;
            this.line1.Pointer.Brush.Gradient.Transparency = ((byte)(100));
            this.line1.Pointer.Visible = true;
            this.line1.ShowInLegend = false;
            this.line1.Title = "fastLine1";
            this.line1.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.DontPaint;
            this.line1.XValues.DataMember = "X";
            this.line1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.line1.YValues.DataMember = "Y";
            // 
            // FissionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(969, 520);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.groupBox1);
            this.Name = "FissionForm";
            this.Text = "Распределение";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FissionForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPosition)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Steema.TeeChart.TChart tChartData;
        private Steema.TeeChart.Styles.FastLine fastLine2;
        /// <summary>
        /// Draws a vertical maroon line of width 2, and its Change event drives the redraw of the
        /// lower chart.
        /// </summary>
        private Steema.TeeChart.Tools.CursorTool cursorTool1;
        private System.Windows.Forms.GroupBox groupBox1;
        private Steema.TeeChart.TChart tChartFission;
        private Line line1;
        private System.Windows.Forms.Button buttonSetPosition;
        private System.Windows.Forms.NumericUpDown numericUpDownPosition;
        private System.Windows.Forms.CheckedListBox listBoxData;
    }
}
