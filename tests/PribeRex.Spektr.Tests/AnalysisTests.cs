/*
 * Drives the analysis windows through the real forms. One is the spectrum form, where natural
 * frequencies are picked on a chart. The other is the decrement form, where a decay value is
 * fitted, edited and saved. Each test builds a project holder with Signals and seeds
 * project.Result.Frequancies. It then calls PrepareForm through IDataHolderForm or IProjectForm
 * before Show. Finally it simulates clicks or drags on the chart and checks what ended up in the
 * project's results.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.DomainObjects.Model.Results;
using PribeRex.Spektr.DomainObjects.Results;
using PribeRex.Spektr.DomainObjects.Utils.Extensions;
using PribeRex.Spektr.GUI.Analysis;
using PribeRex.Spektr.GUI.Components.MyChart;
using PribeRex.Spektr.GUI.Decrement;
using PribeRex.Spektr.GUI.Interfaces;
using Xunit;

namespace PribeRex.Spektr.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// Builds a frequency result on the given channel, with a spectrum family made from one
        /// fixed settings object, so entries in these tests differ only by value and channel.
        /// </summary>
        private static ResultFrequancy Frequancy(double value, MyData data)
        {
            return new ResultFrequancy(value, data, new SpektrFamily(data, new SpektrFamilySettings(0, 50, 50, 2)));
        }

        [Fact]
        public void SelfFrequenciesArePickedOnTheSpectraAndApplyReplacesOnlyThisExperimentsChangedOnes()
        {
            Ui.Run(() =>
            {
                var project = Ui.Main().Project;
                // exp covers indices 0 through 399 and other covers 0 through 200 of the same
                // source. kept belongs to other and must survive Apply. The 9 and 5 entries belong
                // to exp.
                var holder = Signals.Holder(project, 100, 400, 5, 12);
                var exp = holder.GetSubHolder(0, 399);
                var other = holder.GetSubHolder(0, 200);
                project.AddDataHolder(exp);
                project.AddDataHolder(other);
                var kept = Frequancy(7, other.DataList.First());
                project.Result.Frequancies.Add(kept);
                project.Result.Frequancies.Add(Frequancy(9, exp.DataList.First()));
                var decremented = Frequancy(5, exp.DataList.First());
                // Giving the 5 entry a decrement is what the end of the test relies on to see it
                // kept. The 9 entry has none, and the final asserts expect it gone.
                decremented.SetDecrement(new DecrementResult(0.04, exp, decremented, null, null));
                project.Result.Frequancies.Add(decremented);

                IDataHolderForm form = new FrequancyForm();
                form.PrepareForm(exp);
                var window = (Form)form;
                window.Show();
                var chart = Ui.Find<MyTChart>(window, "chartSpektr");
                chart.Refresh();
                var spektr = chart.Series[0];
                // The spectrum series must show marks, and at least one visible mark must sit
                // within 0.1 of 5. Two lines are expected on the chart before any picking is done.
                Assert.True(spektr.Marks.Visible);
                Assert.Contains(Enumerable.Range(0, spektr.Count), i => spektr.Marks.Items[i].Visible && System.Math.Abs(spektr[i].X - 5) < 0.1);
                Assert.Equal(2, chart.Lines.Count());

                // Presses are made 30 pixels below the top of the plot rectangle, so they land
                // inside it. Screen x comes from converting axis values with CalcPosValue.
                var y = chart.Chart.ChartRect.Top + 30;
                // Choosing the second channel makes the new pick belong to exp.DataList.Last(),
                // which the assert after Apply checks.
                Ui.Find<ComboBox>(window, "cmbData").SelectedIndex = 1;
                // A click at 13 and then a drag from 13 to 12 must leave exactly one new
                // frequency, and it must fall between 11.8 and 12.2.
                Ui.Mouse(chart, "OnMouseDown", MouseButtons.Left, chart.Axes.Bottom.CalcPosValue(13), y);
                Ui.Mouse(chart, "OnMouseUp", MouseButtons.Left, chart.Axes.Bottom.CalcPosValue(13), y);
                Ui.Drag(chart, MouseButtons.Left, chart.Axes.Bottom.CalcPosValue(13), y, chart.Axes.Bottom.CalcPosValue(12), y);
                // Dragging from the 9 mark straight down to 20 pixels below the plot bottom is the
                // gesture that must leave the list with two items and remove 9 from the results.
                Ui.Drag(chart, MouseButtons.Left, chart.Axes.Bottom.CalcPosValue(9), y, chart.Axes.Bottom.CalcPosValue(9), chart.Chart.ChartRect.Bottom + 20);
                Assert.Equal(2, Ui.Find<CheckedListBox>(window, "listFrequancies").Items.Count);
                Ui.Find<Button>(window, "buttonApply").PerformClick();

                // Single fails unless exactly one result is neither kept nor decremented. This
                // proves the 9 entry was dropped and only one pick was added.
                var picked = project.Result.Frequancies.Single(x => x != kept && x != decremented);
                Assert.InRange(picked.Value, 11.8, 12.2);
                Assert.Same(exp.DataList.Last(), picked.Family.Data);
                Assert.Equal(3, project.Result.Frequancies.Count);
                Assert.Contains(decremented, project.Result.Frequancies);
                window.Close();
            });
        }

        [Fact]
        public void UncheckedChannelStaysHiddenOnTheDecayChartWhenAnotherFrequencyIsChosen()
        {
            Ui.Run(() =>
            {
                var project = Ui.Main().Project;
                var exp = Signals.Holder(project, 100, 400, 5, 12).GetSubHolder(0, 399);
                project.AddDataHolder(exp);
                // The using block disposes this form. It only checks that cmbFreq has no selection
                // while the project has no frequencies.
                using (var empty = new ProjectDecrementForm())
                {
                    ((IProjectForm)empty).PrepareForm(project);
                    Assert.Equal(-1, Ui.Find<ComboBox>(empty, "cmbFreq").SelectedIndex);
                }
                project.Result.Frequancies.Add(Frequancy(5, exp.DataList.First()));
                project.Result.Frequancies.Add(Frequancy(12, exp.DataList.Last()));

                var form = new ProjectDecrementForm();
                ((IProjectForm)form).PrepareForm(project);
                form.Show();
                // The row is unchecked before the second frequency is chosen. The series, found by
                // its Tag holding the MyData, must stay hidden after the selection changes.
                Ui.Find<ListView>(form, "listView1").Items[1].Checked = false;
                Ui.Find<ComboBox>(form, "cmbFreq").SelectedIndex = 1;
                var chart = Ui.Find<MyTChart>(form, "decrementChart");
                Assert.False(chart.Series.Cast<Steema.TeeChart.Styles.Series>().Single(s => s.Tag == exp.DataList.Last()).Visible);
                form.Close();
            });
        }

        [Fact]
        public void DecrementIsFittedMovedAddedPutIntoTheTableAndSavedToItsFrequency()
        {
            Ui.Run(() =>
            {
                var project = Ui.Main().Project;
                // Indices are inclusive, so the sub holder takes samples 0 through 999 of the
                // single channel.
                var exp = Signals.Holder(project, 100, 1000, 5).GetSubHolder(0, 999);
                project.AddDataHolder(exp);
                var frequancy = Frequancy(5, exp.DataList.Single());
                project.Result.Frequancies.Add(frequancy);

                var form = new ProjectDecrementForm();
                ((IProjectForm)form).PrepareForm(project);
                form.Show();
                var chart = Ui.Find<MyTChart>(form, "decrementChart");
                chart.Refresh();
                var textBoxD = Ui.Find<TextBox>(form, "textBoxD");
                // The fitted value is read from the textbox Tag as a double, so comparisons use
                // the unrounded number rather than the shown text.
                var fitted = (double)textBoxD.Tag;
                Assert.InRange(fitted, 0.03, 0.05);

                // The rightmost point is dragged 30 pixels down, and screen y grows downward. The
                // test expects the recomputed decrement to be larger than the fitted one.
                var right = chart.Points.OrderBy(p => p.OnScreenX).Last();
                Ui.Drag(chart, MouseButtons.Left, right.OnScreenX, right.OnScreenY, right.OnScreenX, right.OnScreenY + 30);
                var moved = (double)textBoxD.Tag;
                Assert.True(moved > fitted);

                Ui.Find<Button>(form, "buttonAddD").PerformClick();
                Ui.Find<RadioButton>(form, "radioButton2").Checked = true;
                var draft = Ui.Find<DataGridView>(form, "dataGridDraft");
                // OnCellClick is protected on DataGridView, so reflection raises it for row 0 of
                // the set-decrement column. This assigns the draft to the frequency selected by
                // radioButton2.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(draft,
                    new object[] { new DataGridViewCellEventArgs(Ui.Field<DataGridViewColumn>(form, "ColumnSetDecrement").Index, 0) });
                var save = Ui.Find<Button>(form, "buttonSave");
                Assert.True(save.Enabled);
                save.PerformClick();

                // Saving must store the moved value and the experiment holder on the frequency.
                // ToString then formats the decrement as 0.0000.
                Assert.Equal(moved, frequancy.DecrementResult.Value);
                Assert.Same(exp, frequancy.DecrementResult.Holder);
                Assert.Equal("5.0000Гц; Декр.:" + moved.ToString("0.0000") + "; Форма:-", frequancy.ToString());
                form.Close();
            });
        }
    }
}
