/*
 * Runs a two-step analysis that finds a decay decrement for each result frequency of a
 * DataProject. In the draft step the user picks a holder, a frequency and the data columns to
 * show. The main chart then shows that holder's spectra, computed once and cached. The decrement
 * chart shows the time curves at that frequency, with an exponential fit drawn between two
 * draggable points; each fit can be added to a draft list. In the table step the drafts are
 * sorted, the user accepts one per frequency into the final grid, and Save writes the accepted
 * values onto the frequency objects. PrepareForm must run before any handler fires, because the
 * handlers index the dictionaries it fills.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.DataOperations;
using PribeRex.Spektr.DomainObjects.Utils;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.GUI.Components.ChartComponents;
using PribeRex.Spektr.GUI.Components.MyChart;
using PribeRex.Spektr.GUI.Helpers;
using PribeRex.Spektr.GUI.Interfaces;

namespace PribeRex.Spektr.GUI.Decrement
{
    public partial class ProjectDecrementForm : Form,IProjectForm
    {

        /// <summary>
        /// Spectra per holder, with keys added in PrepareForm; a null value means not yet computed,
        /// and RedrawMainChart then computes and stores them.
        /// </summary>
        private readonly Dictionary<DataHolder, List<SpektrResult>> _step1Spektrs = new Dictionary<DataHolder, List<SpektrResult>>();
        /// <summary>
        /// Check state of each data column per holder, all true at first; it is written by
        /// listView1_ItemChecked and read back when the holder is selected again.
        /// </summary>
        private readonly Dictionary<DataHolder,Dictionary<MyData,bool>> _checkedColumns = new Dictionary<DataHolder, Dictionary<MyData, bool>>();
        /// <summary>
        /// List view groups keyed by axis vector; every data vector must be one of these four keys,
        /// since cmbHolder_SelectedIndexChanged indexes this dictionary directly.
        /// </summary>
        private readonly Dictionary<MyData.Vector, ListViewGroup> _dataGroups = new Dictionary<MyData.Vector, ListViewGroup>()
                                                    {
                                                        {MyData.Vector.Z,new ListViewGroup("Z","Вісь Z")},
                                                        {MyData.Vector.X,new ListViewGroup("X","Вісь X")},
                                                        {MyData.Vector.Y,new ListViewGroup("Y","Вісь Y")},
                                                        {MyData.Vector.O,new ListViewGroup("O","Інші")}
                                                    };

        /// <summary>
        /// One DecrementView per holder and frequency pair, created on first request by
        /// GetDecrementView; it keeps the dragged fit points when the user switches away and back.
        /// </summary>
        private readonly List<DecrementView> _decrementFamilies = new List<DecrementView>();
        /// <summary>
        /// Decrements the user has added in the draft step; Delete removes entries, and the table
        /// step sorts and accepts them.
        /// </summary>
        private readonly List<DecrementResult> _decrements = new List<DecrementResult>();

        private enum Steps
        {
            Draft,
            Table
        }

        /// <summary>
        /// Starts as Draft, the enum's first member, until a radio button changes it.
        /// </summary>
        private Steps _currentStep;
        /// <summary>
        /// Frequency range passed to the spectrum calculation, widened around the result
        /// frequencies by SetMainSpektrBounds.
        /// </summary>
        private double _minFrequancy;
        private double _maxFrequancy;
        /// <summary>
        /// True while the list view is being refilled, so listView1_ItemChecked neither redraws nor
        /// writes the programmatic Checked values back into _checkedColumns.
        /// </summary>
        private bool _columnListPopulates;
        public DataProject Project { get;private set; }
        /// <summary>
        /// Null when nothing is selected; an item that is not a DataHolder makes the cast throw.
        /// </summary>
        private DataHolder WorkHolder
        {
            get { return (DataHolder)cmbHolder.SelectedItem; }
        }
        private ResultFrequancy SelectedFrequancy
        {
            get { return cmbFreq.SelectedItem as ResultFrequancy; }
        }

        /// <summary>
        /// Takes the tag of the single selected row, then of the single selected cell's row, so the
        /// cell wins when both hold. Any other selection, such as two cells, gives null.
        /// </summary>
        private DecrementResult SelectedDecrement
        {
            get
            {
                DecrementResult res = null;
                var selectedCells = dataGridDraft.SelectedCells;
                var selectedRows = dataGridDraft.SelectedRows;
                if(selectedRows.Count == 1)
                    res = selectedRows[0].Tag as DecrementResult;
                if(selectedCells.Count ==1)
                    res = selectedCells[0].OwningRow.Tag as DecrementResult;
                return res;
            }
        }
        

        /// <summary>
        /// Moving a point on the decrement chart recomputes the fit. The list view's designer
        /// groups are replaced by the four axis groups.
        /// </summary>
        public ProjectDecrementForm()
        {
            InitializeComponent();
            decrementChart.Points.ComponentChanging += Points_ComponentChanging;
            decrementChart.SetPointsSelection();
            mainChart.SelectionEnabled = true;
            listView1.Groups.Clear();
            foreach (var grp in _dataGroups)
            {
                listView1.Groups.Add(grp.Value);
            }
        }

        /// <summary>
        /// Order matters. The dictionaries are filled before the holder combo is set, because
        /// selecting index 0 fires cmbHolder_SelectedIndexChanged, which reads _checkedColumns.
        /// Holders are filled before frequencies, because the frequency handler reads WorkHolder.
        /// </summary>
        public void PrepareForm(DataProject project)
        {
            Project = project;
            // The range must be set before any spectrum is computed, since CalculateAllSpektr
            // reads it.
            SetMainSpektrBounds(project);
            AddLinesToChart(Project.Result.Frequancies);
            // Only holders with a parent take part; the holder combo uses the same filter, so
            // every selectable holder has entries.
            foreach (var holder in project.Holders.Where(holder => holder.Parent != null))
            {
                _step1Spektrs[holder] = null;
                _checkedColumns[holder] = holder.DataList.ToDictionary(myData => myData, myData=> true);
            }

            FillResultsTable(dataGridFinish, project);
            FillHoldersList(project, cmbHolder);
            FillFrequanceList(project, cmbFreq);
        }

        /// <summary>
        /// Switches the form between steps. It updates panels, grids and charts, and enables Save
        /// only in the table step when no final row still holds the empty decrement text put there
        /// by AddResultRow.
        /// </summary>
        private void SetAnalysStepForm(Steps step)
        {
            _currentStep = step;
            buttonSave.Enabled = step == Steps.Table && !dataGridFinish.Rows.Cast<DataGridViewRow>().Any(row=> row.Cells[ColumnDecrement.DisplayIndex].Value == "");
            switch (step)
            {
                case Steps.Draft:
                    labelComment.Text =
                        "Оберіть датчики, для яких графіки згасання амплітуд найбільш близькі до експоненти. " +
                        "Коригуйте апроксимаційну експоненту на графіку рухаючи її початок та кінець.";
                    panelData.Enabled = true;
                    panelExp.Enabled = true;
                    panelFreq.Enabled = true;
                    panelD.Enabled = true;
                    dataGridFinish.Visible = false;
                    dataGridDraft.Visible = true;
                    // Draft rows stay in insertion order, each with a delete button.
                    FillDraftTable(dataGridDraft, _decrements, true);
                    RedrawChart();
                    RedrawDecrementChart();
                    break;
                case Steps.Table:
                    labelComment.Text =
                        "Перегляньте результати визначення декрементів, виберіть для кожної власної частоти та внесіть " +
                        "в таблицю лише один - той, який найбільш близький до згасання за експонентою.";
                    panelData.Enabled = false;
                    panelExp.Enabled = false;
                    panelFreq.Enabled = false;
                    panelD.Enabled = false;
                    dataGridFinish.Visible = true;
                    decrementChart.Points.Clear();
                    textBoxD.Text = "";
                    // Sorted by frequency, then by value; for example, drafts of (12 Hz, 0.05), (8
                    // Hz, 0.07) and (8 Hz, 0.03) list as 8/0.03, 8/0.07, 12/0.05.
                    FillDraftTable(dataGridDraft, _decrements.OrderBy(x => x.Frequancy.Value).ThenBy(x => x.Value), false);
                    ShowSelectedDecrement();
                    break;
            }
        }

        /// <summary>
        /// Setting index 0 needs at least one holder with a parent; on an empty list it throws.
        /// </summary>
        private static void FillHoldersList(DataProject project, ComboBox cmb)
        {
            cmb.Items.Clear();
            foreach (var item in project.Holders.Where(holder => holder.Parent != null))
            {
                cmb.Items.Add(item);
            }
            cmb.SelectedIndex = 0;
        }

        private static void FillFrequanceList(DataProject project, ComboBox cmb)
        {
            cmb.Items.Clear();
            foreach (var frequancy in project.Result.Frequancies.OrderBy(x=>x.Value))
            {
                cmb.Items.Add(frequancy);
            }
            if (cmb.Items.Count > 0)
                cmb.SelectedIndex = 0;
        }

        /// <summary>
        /// Pads the range by a tenth of its span, but at least 3, and never goes below 0. For
        /// frequencies 10 and 50 the span is 40 and the pad 4, giving 6 to 54. For 2 and 12 the pad
        /// is 3, giving 0 to 15. With no frequencies the maximum becomes 50 and the minimum keeps
        /// its current value.
        /// </summary>
        private void SetMainSpektrBounds(DataProject project)
        {

            if(project.Result.Frequancies.Any())
            {
                _minFrequancy = project.Result.Frequancies.Min(x => x.Value);
                _maxFrequancy = project.Result.Frequancies.Max(x => x.Value);
                var diff = _maxFrequancy - _minFrequancy;

                var tap = Math.Max(3, diff/10);
                _minFrequancy = Math.Max(0,_minFrequancy - tap);
                _maxFrequancy += tap;

            }else
            {
                _maxFrequancy = 50;
            }
            
        }

        /// <summary>
        /// Raised while a fit point is dragged; the fit and the decrement text follow the point.
        /// </summary>
        private void Points_ComponentChanging(MyChartComponentBase e)
        {
            UpdateAproximate(decrementChart, WorkHolder);
        }

        /// <summary>
        /// Save handler: for each final row whose frequency and accepted decrement tags are both
        /// set, stores that decrement on the frequency. Rows with a missing tag are skipped.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridFinish.Rows)
            {
                var freq = row.Tag as ResultFrequancy;
                var dec = row.Cells[ColumnDecrement.DisplayIndex].Tag as DecrementResult;
                if (freq!= null && dec!=null)
                {
                    freq.SetDecrement(dec);
                }
            }
        }

        /// <summary>
        /// Rows are ordered by frequency, like the frequency combo, and each row's Tag is its
        /// ResultFrequancy.
        /// </summary>
        private static void FillResultsTable(DataGridView grid, DataProject project)
        {
            grid.Rows.Clear();
            foreach (var frequancy in project.Result.Frequancies.OrderBy(x => x.Value))
            {
                AddResultRow(grid,frequancy);
            }
        }

        /// <summary>
        /// The 0 in the number cell is replaced by the 1-based row index. A frequency without a
        /// stored decrement gets empty text, which the Save checks look for.
        /// </summary>
        private static void AddResultRow(DataGridView grid, ResultFrequancy frequancy)
        {
            var r = grid.Rows.Add(0, 
                                  frequancy.Value.ToString(Constans.FrequancyFormat),
                                  frequancy.DecrementResult != null ? frequancy.DecrementResult.Value.ToString(Constans.FrequancyFormat) : ""
                                  );
            grid.Rows[r].Tag = frequancy;
            grid.Rows[r].Cells[0].Value = (r + 1);
        }

        /// <summary>
        /// Refills the grid. In the table step accepted rows are painted gold and the rest get the
        /// default colour.
        /// </summary>
        private static void FillDraftTable(DataGridView grid, IEnumerable<DecrementResult> decrements, bool draft)
        {
            grid.Rows.Clear();
            foreach (var decrement in decrements)
            {
                AddDraftRow(grid, decrement, draft);
            }
            if (draft) return;
            foreach (var row in grid.Rows.Cast<DataGridViewRow>())
            {
                var dr = row.Tag as DecrementResult;
                if (dr != null)
                {
                    if (!dr.Accepted)
                    {
                        row.DefaultCellStyle.BackColor = DefaultBackColor;
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = Color.Gold;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the data names with ", " and then cuts the trailing separator; for columns A and B
        /// the text "A, B, " becomes "A, B". The button text is Delete in the draft step and
        /// add-to-table in the table step.
        /// </summary>
        private static void AddDraftRow(DataGridView grid, DecrementResult decrement, bool draft)
        {
            var cols = new StringBuilder();
            
            foreach (var data in decrement.DecrementFamily.DataList)
            {
                cols.Append(data.Name);
                cols.Append(", ");
            }
            if (cols.Length > 0)
                cols.Length-= 2;
            var btnContext = "Видалити";
            if(!draft)
            {
                btnContext = "В таблицю";
            }
            var r = grid.Rows.Add(0, decrement.Holder.Name, 
                                  decrement.Frequancy.Value.ToString(Constans.FrequancyFormat), cols.ToString(), 
                                  decrement.Value.ToString(Constans.FrequancyFormat), btnContext);
            grid.Rows[r].Tag = decrement;
            grid.Rows[r].Cells[0].Value = (r + 1);
        }

        /// <summary>
        /// Having a DataError handler keeps the grid from showing its default error dialog; Cancel
        /// is left false.
        /// </summary>
        private void dataGridFinish_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Rebuilds the column list from the saved check states inside the _columnListPopulates
        /// guard, then redraws both charts for the new holder.
        /// </summary>
        private void cmbHolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            _columnListPopulates = true;
            listView1.Items.Clear();
            foreach (var kvp in _checkedColumns[WorkHolder])
            {
                listView1.Items.Add(new ListViewItem(new[] {kvp.Key.Name, kvp.Key.Settings.Vector.ToString()}, _dataGroups[kvp.Key.Settings.Vector]) { Tag= kvp.Key,Checked = kvp.Value});
            }
            _columnListPopulates = false;
            RedrawChart();
            RedrawDecrementChart();

        }

        

        /// <summary>
        /// Computes spectra over the whole time range, from index 0 to the last sample, within the
        /// padded frequency bounds. A null result stores nothing, so the next redraw tries again.
        /// </summary>
        private void CalculateAllSpektr(DataHolder holder,IEnumerable<MyData> visibleData)
        {
            if(holder != null)
            {
                var last = holder.Time.Length - 1;
                var res = DomainObjects.DataOperations.Spektr.CalculateSpektrs(holder, 0, last, _minFrequancy, _maxFrequancy, 0.01);
                if (res != null)
                {
                    holder.SpektrResults = res;
                    _step1Spektrs[holder] = res;
                    RedrawSpektrz(res,visibleData);
                }
            }
                
        }
        
        /// <summary>
        /// Uses the cached spectra when present, otherwise computes and caches them.
        /// </summary>
        private void RedrawMainChart(DataHolder holder, IEnumerable<MyData> visibleData)
        {
            if (_step1Spektrs[holder] != null)
            {
                RedrawSpektrz(_step1Spektrs[holder], visibleData);
            }
            else
            {
                CalculateAllSpektr(holder, visibleData);
            }
        }

        /// <summary>
        /// Redraws all series, hides them, then shows only those whose Tag is one of the visible
        /// data objects.
        /// </summary>
        private void RedrawSpektrz(IEnumerable<SpektrResult> spektrz,IEnumerable<MyData> visibleData)
        {
            SpektrResultChartHelper.DrawSpektrChart(mainChart, spektrz);
            foreach(Steema.TeeChart.Styles.Series s in mainChart.Series)
            {
                s.Visible = false;
            }
            foreach (var data in visibleData)
            {
                SetSeriesVisible(mainChart,true,data);
            }
            mainChart.NeedRepaint = true;
            mainChart.Invalidate();
        }

        /// <summary>
        /// One vertical line per result frequency, tagged with the frequency object so
        /// HighlightFreqLine can match it.
        /// </summary>
        private void AddLinesToChart(IEnumerable<ResultFrequancy> list)
        {
            mainChart.Lines.Clear();
            mainChart.Lines.Selectable = false;
            foreach (var freq in list)
            {
                mainChart.Lines.Add(freq.Value, freq, MyChartLineOrientation.Vertical);
            }
        }

        private void RedrawChart()
        {
            RedrawMainChart(WorkHolder, GetVisibleData());
        }

        /// <summary>
        /// Does nothing when the holder has no data; with no frequency selected the decrement chart
        /// is emptied.
        /// </summary>
        private void RedrawDecrementChart()
        {
            if(WorkHolder.DataList.Any())
            {
                var freq = SelectedFrequancy;
                
                if (freq != null)
                {
                    RedrawDekrement(decrementChart, WorkHolder);
                }else
                {
                    decrementChart.Series.Clear();
                    decrementChart.Points.Clear();
                    decrementChart.NeedRepaint = true;
                    decrementChart.Invalidate();
                }
            }
        }

        private DecrementView GetDecrementView()
        {
            return GetDecrementView(SelectedFrequancy, WorkHolder);
        }

        /// <summary>
        /// Returns the cached view for this holder and frequency, or creates one with default index
        /// settings; a null frequency gives null.
        /// </summary>
        private DecrementView GetDecrementView(ResultFrequancy freq, DataHolder holder)
        {
            if (freq == null) return null;
            var result = _decrementFamilies.FirstOrDefault(x => x.Family.Holder == holder && x.Frequancy == freq);
            if (result == null)
            {
                var dSettings = GetDecrementSettings(holder, freq.Value);
                result = new DecrementView(new DecrementFamily(holder, dSettings), freq);
                _decrementFamilies.Add(result);
            }
            return result;
        }

        /// <summary>
        /// The MyData tags of the checked list items, read again each time it is enumerated.
        /// </summary>
        private IEnumerable<MyData> GetVisibleData()
        {
            return listView1.CheckedItems.OfType<ListViewItem>().Select(x => x.Tag).OfType<MyData>();
        }

        /// <summary>
        /// Draws the family curves for the selected frequency, then places or restores the fit
        /// points, which also recomputes the fit.
        /// </summary>
        private void RedrawDekrement(MyTChart chart, DataHolder holder)
        {
            var dView = GetDecrementView();
            var visibleCols = GetVisibleData();
            RedrawDecrements(chart, dView.Family,visibleCols);
            AddAproximate(chart, holder, dView);
            chart.NeedRepaint = true;
            chart.Invalidate();
        }

        private void RedrawDecrements(MyTChart chart, DecrementFamily family)
        {
            RedrawDecrements(chart,family,family.DataList);
        }

        /// <summary>
        /// Draws every curve of the family and then makes the given columns visible.
        /// </summary>
        private void RedrawDecrements(MyTChart chart, DecrementFamily family, IEnumerable<MyData> visibleColumns)
        {
            SpektrResultChartHelper.DrawTimeSpektrChart(chart, family.GetFamily(), false);
            foreach (var column in visibleColumns)
            {
                SetSeriesVisible(chart,true,column);
            }
        }

        /// <summary>
        /// The two middle arguments are 20% and 80% of the sample count, truncated; for 1000
        /// samples they are 200 and 800.
        /// </summary>
        private static TimeDependSettings GetDecrementSettings(DataHolder holder, double frequancy)
        {
            return new TimeDependSettings(
                    0,
                    (int)(holder.Time.Length * 0.2),
                    (int)(holder.Time.Length * 0.8),
                    frequancy);
        }

        /// <summary>
        /// Orders the points by screen X, so the left and right ends stay correct even if one is
        /// dragged past the other. Each X is mapped to the nearest time index. A null fit clears
        /// the text box and its Tag, which blocks adding it.
        /// </summary>
        private void UpdateAproximate(MyTChart chart, DataHolder holder)
        {
            var freq = SelectedFrequancy;
            if (freq == null) return;
            var freqVal = freq.Value;
            // First and Last need the chart to hold the fit points, as added by AddAproximate.
            var firstPoint = decrementChart.Points.OrderBy(x => x.OnScreenX).First();
            var lastPoint = decrementChart.Points.OrderBy(x => x.OnScreenX).Last();
            var firstY = firstPoint.ArgumentY;
            var lastY = lastPoint.ArgumentY;
            var firstIndex = General.GetNearestIndex(holder.Time, firstPoint.ArgumentX);
            var lastIndex = General.GetNearestIndex(holder.Time, lastPoint.ArgumentX);
            var delta = AddAproximate(chart, holder,freqVal,
                firstY,lastY,
                firstIndex, lastIndex);
            if (delta != null)
            {
                ChangeDecrementValue(delta.Value);
                
            }
            else
            {
                textBoxD.Text = "";
                textBoxD.Tag = null;
            }
        }

        /// <summary>
        /// On a view's first use, the fit points start at the average first and last values of the
        /// visible curves, or 1 and 0.5 when none is visible. Their X positions are the times at
        /// the settings' indices. Later calls re-add the stored points, so a dragged position
        /// survives a redraw.
        /// </summary>
        private void AddAproximate(MyTChart chart,DataHolder holder, DecrementView dView)
        {
            var dSettings = dView.Family.Settings;
            chart.Points.Clear();

            if (!dView.IsInitialized)
            {
                var visibleCols = GetVisibleData().ToList();
                var firstY = 1d;
                var lastY = 0.5;

                var firsts = dView.Family.GetFamily().Where(x => visibleCols.Contains(x.Data)).ToList();
                if(firsts.Any())
                {
                    firstY = firsts.Average(s => s.Values.First());
                    lastY = firsts.Average(s => s.Values.Last());    
                }
                
                var left = decrementChart.Points.Add(WorkHolder.Time[dSettings.FirstIndex], firstY);
                var right = decrementChart.Points.Add(WorkHolder.Time[dSettings.LastIndex], lastY);
                dView.Initialize(left,right);
            }else
            {
                foreach (var point in dView.Points)
                {
                    decrementChart.Points.Add(point);
                }
            }
            UpdateAproximate(decrementChart, holder);
        }
        
        /// <summary>
        /// The decrement is ln(y1/y2) / (f·(t2−t1)). For y1=1, y2=0.5, f=10 and a 0.2 s span it is
        /// ln 2/2 ≈ 0.3466. Both values must share a sign so the log is defined, and the indices
        /// must be in order; otherwise the result is null and no curve is drawn.
        /// </summary>
        private double? AddAproximate(MyTChart chart, DataHolder holder,double frequancy, double firstY, double lastY, int firstIndex, int lastIndex)
        {
            if (firstY*lastY > 0 && firstIndex < lastIndex) // if same sign
            {
                var delta = Math.Log(firstY / lastY) * 1 / (frequancy * (holder.Time[lastIndex] - holder.Time[firstIndex]));
                CalculateAndAddAproximSeries(chart, holder, frequancy, firstY, firstIndex, lastIndex, delta);
                return delta;
            }
            return null;
        }

        private static void CalculateAndAddAproximSeries(MyTChart chart, DataHolder holder, double frequancy, double firstY,
                                                  int firstIndex, int lastIndex, double delta)
        {
            // Builds the fitted exponential points from the decrement and the start value over the
            // chosen index range.
            var etalon = TimeDependValuesFactory.GetDecrementEtalon(delta, frequancy, firstY, holder, firstIndex, lastIndex);
            
            UpdateAproximSeries(chart, etalon);
            chart.NeedRepaint = true;
            chart.Invalidate();
        }

        /// <summary>
        /// The Tag keeps the unrounded double that buttonAddD_Click stores, while the text is
        /// formatted.
        /// </summary>
        private void ChangeDecrementValue(double decrement)
        {
            textBoxD.Text = decrement.ToString(Constans.FrequancyFormat);
            textBoxD.Tag = decrement;
        }

        

        /// <summary>
        /// The fit series is found by its "Approximate" tag; it is created once and then cleared
        /// and refilled, so each chart has at most one.
        /// </summary>
        private static void UpdateAproximSeries(MyTChart chart, IEnumerable<KeyValuePair<double,double>> etalon)
        {
            var aproximateSeries = chart.Series.OfType<Steema.TeeChart.Styles.Line>().FirstOrDefault(s => s.Tag == "Approximate");
            if(aproximateSeries == null )
            {
                aproximateSeries = SpektrResultChartHelper.DrawValues(chart, etalon);
                aproximateSeries.Tag = "Approximate";
                aproximateSeries.Visible = true;
            }
            else
            {
                aproximateSeries.Clear();
                foreach(var kvp in etalon)
                {
                    aproximateSeries.Add(kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Matches a series by its Tag reference to the data object; data with no series is
        /// ignored.
        /// </summary>
        private static void SetSeriesVisible(MyTChart chart, bool visible, MyData data)
        {
            var serie =
                chart.Series.Cast<Steema.TeeChart.Styles.Series>().FirstOrDefault(item => item != null && item.Tag == data);
            if (serie == null) return;
            serie.Visible = visible;
        }

        /// <summary>
        /// Header clicks have a negative index and are ignored; only clicks in the button column
        /// act.
        /// </summary>
        private void dataGridDraft_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var decrement = dataGridDraft.Rows[e.RowIndex].Tag as DecrementResult;
            if (dataGridDraft.Columns[e.ColumnIndex] == ColumnSetDecrement && decrement != null)
            {
                if (_currentStep == Steps.Draft)
                {
                    // Grid row and list entry are removed together, so the two stay in step.
                    dataGridDraft.Rows.RemoveAt(e.RowIndex);
                    _decrements.Remove(decrement);
                }else if (_currentStep == Steps.Table)
                {
                    // Only one decrement per frequency may be accepted, so all rows for the same
                    // frequency are reset before the clicked one is marked.
                    foreach (var row in dataGridDraft.Rows.Cast<DataGridViewRow>())
                    {
                        var dr = row.Tag as DecrementResult;
                        if(dr != null)
                        {
                            if(dr.Frequancy == decrement.Frequancy)
                            {
                                row.DefaultCellStyle.BackColor = DefaultBackColor;
                                dr.Accepted = false;
                            }
                        }
                    }
                    decrement.Accepted = true;
                    dataGridDraft.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Gold;
                    // The final row is found by reference to the same ResultFrequancy; its cell
                    // Tag holds the decrement that Save writes.
                    var dataRow = dataGridFinish.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.Tag == decrement.Frequancy);
                    
                    if(dataRow != null)
                    {
                        dataRow.Cells[ColumnDecrement.DisplayIndex].Value = decrement.Value.ToString(Constans.FrequancyFormat);
                        dataRow.Cells[ColumnDecrement.DisplayIndex].Tag = decrement;
                    }
                    // Save is enabled once no final row still holds the empty decrement text.
                    var all = !dataGridFinish.Rows.Cast<DataGridViewRow>().Any(row => row.Cells[ColumnDecrement.DisplayIndex].Value == "");
                    buttonSave.Enabled = all;
                }
            }
        }


        /// <summary>
        /// Shows a stored draft: the holder's spectra with only its data columns, its family curves
        /// and its saved fit, and it highlights its frequency line.
        /// </summary>
        private void ShowSelectedDecrement()
        {
            var decrement = SelectedDecrement;
            if (decrement != null)
            {
                RedrawMainChart(decrement.Holder,decrement.DecrementFamily.DataList);
                RedrawDecrements(decrementChart, decrement.DecrementFamily);
                UpdateAproximSeries(decrementChart, decrement.Approximate);
                mainChart.NeedRepaint = true;
                mainChart.Invalidate();
                decrementChart.NeedRepaint = true;
                decrementChart.Invalidate();
                HighlightFreqLine(decrement.Frequancy);
            }
        }

        /// <summary>
        /// Button states are updated even while the list is being refilled, so they always match
        /// the current checks.
        /// </summary>
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            buttonAddD.Enabled = GetVisibleData().Any();
            buttonReset.Enabled = buttonAddD.Enabled;
            if (_columnListPopulates) return;
            var item = e.Item;
            var data = item.Tag as MyData;
            if (data == null) return;
            var isChecked = item.Checked;
            SetSeriesVisible(mainChart, isChecked, data);
            SetSeriesVisible(decrementChart, isChecked, data);
            mainChart.NeedRepaint = true;
            mainChart.Invalidate();
            decrementChart.NeedRepaint = true;
            decrementChart.Invalidate();
            // Stored per holder, so switching holders restores these choices.
            _checkedColumns[WorkHolder][data] = isChecked;
        }

        private void cmbFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            HighlightFreqLine(SelectedFrequancy);
            RedrawDecrementChart();
        }

        /// <summary>
        /// Locks only the line tagged with this frequency and unlocks the others; null leaves all
        /// lines as they are.
        /// </summary>
        private void HighlightFreqLine(ResultFrequancy resFreq)
        {
            if(resFreq!= null)
            {
                foreach (var chartLine in mainChart.Lines)
                {
                    chartLine.Locked = chartLine.Tag.Equals(resFreq);
                }
                mainChart.Invalidate();
            }
        }

        /// <summary>
        /// Copies the fit series points into an array and builds a new family from the view's
        /// settings. It adds the visible columns and appends the result to the drafts. Nothing
        /// happens without a computed decrement in the text box Tag.
        /// </summary>
        private void buttonAddD_Click(object sender, EventArgs e)
        {
            if (textBoxD.Tag == null) return;
            var dView = GetDecrementView();
            double decrement = (double) textBoxD.Tag;
            KeyValuePair<double, double>[] apr = null;
            var seria =
                decrementChart.Series.OfType<Steema.TeeChart.Styles.Line>().FirstOrDefault(s => s.Tag == "Approximate");
            if (seria != null)
            {
                apr = new KeyValuePair<double,double>[seria.Count];
                for (var i = 0; i < seria.Count; i++)
                {
                    apr[i] = new KeyValuePair<double, double>(seria.XValues[i], seria.YValues[i]);
                }
            }
            var decrementFamily = new DecrementFamily(WorkHolder,dView.Family.Settings);
            var result = new DecrementResult(
                decrement,
                WorkHolder, SelectedFrequancy, decrementFamily, apr);

            result.DecrementFamily.DataList.AddRange(GetVisibleData());
            _decrements.Add(result);
            AddDraftRow(dataGridDraft,result,true);
        }

        /// <summary>
        /// Clears the view's stored points, so AddAproximate places them again from the averaged
        /// curve ends.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            var dView = GetDecrementView();
            dView.Reset();
            AddAproximate(decrementChart, WorkHolder, dView);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var datas = listView1.SelectedItems.OfType<ListViewItem>().Select(x => x.Tag).OfType<MyData>().ToArray();
            HighlightSelectedData(datas, mainChart);
            HighlightSelectedData(datas, decrementChart);
        }

        /// <summary>
        /// Resets each data line to its style width and widens the selected ones by 2; a width of 1
        /// becomes 3.
        /// </summary>
        private static void HighlightSelectedData(MyData[] data, MyTChart chart)
        {
            
            foreach (var line in chart.Series.OfType<Steema.TeeChart.Styles.Line>())
            {
                var d = line.Tag as MyData;
                if(d != null)
                {
                    line.LinePen.Width = d.Settings.Style.Width;
                    if(data.Contains(d))
                    {
                        line.LinePen.Width += 2;
                    }
                    
                }
            }
            chart.NeedRepaint = true;
        }

        private void NavigateToStep(Steps step)
        {
            SetAnalysStepForm(step);
        }



        /// <summary>
        /// Fires for both unchecking and checking, so the step changes only on the checked event.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                NavigateToStep(Steps.Draft);
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                NavigateToStep(Steps.Table);
        }

        /// <summary>
        /// Only the table step follows selection; in the draft step the charts stay on the edited
        /// holder and frequency.
        /// </summary>
        private void dataGridDraft_SelectionChanged(object sender, EventArgs e)
        {
            if (_currentStep == Steps.Table)
            {
                ShowSelectedDecrement();
            }
        }
        
    }
}
