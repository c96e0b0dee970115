using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PribeRex.Spektr.DomainObjects.Model;
using PribeRex.Spektr.GUI.MainForms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PribeRex.Spektr.Tests
{
    /// <summary>
    /// Runs test code on one STA thread, where every form of the tests lives, as in the program.
    /// </summary>
    static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        action();
                        Application.DoEvents();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>The main window, shown, with a new empty project and no child windows.</summary>
        public static MainForm Main()
        {
            var main = MainForm.Instance;
            foreach (var child in main.MdiChildren) child.Close();
            main.Project = new DataProject();
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Sends a mouse event to a control's handler, as the window system would.</summary>
        public static void Mouse(Control control, string handler, MouseButtons button, int x, int y, int delta = 0)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, delta) });
        }

        /// <summary>Drags with a button from one point to another in steps, as a user does.</summary>
        public static void Drag(Control control, MouseButtons button, int x1, int y1, int x2, int y2)
        {
            Mouse(control, "OnMouseDown", button, x1, y1);
            for (var i = 1; i <= 4; i++)
            {
                Mouse(control, "OnMouseMove", button, x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4);
            }
            Mouse(control, "OnMouseUp", button, x2, y2);
        }

        /// <summary>
        /// Runs an action that shows a modal dialog, closes the dialog once it shows (or lets act use
        /// and close it) and returns it.
        /// </summary>
        public static Form CloseModal(Action show, Action<Form> act = null)
        {
            Form dialog = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog == null) return;
                    timer.Stop();
                    if (act != null) act(dialog);
                    else dialog.Close();
                };
                timer.Start();
                show();
            }
            return dialog;
        }

        /// <summary>The text of a message box that CloseModal returned (Mono's MessageBoxForm).</summary>
        public static string MessageText(Form messageBox)
        {
            return Field<string>(messageBox, "msgbox_text");
        }
    }

    static class Signals
    {
        /// <summary>
        /// A file holder of count samples at rate Hz, one damped sine channel per frequency, added
        /// to the project.
        /// </summary>
        public static DataHolder Holder(DataProject project, double rate, int count, params double[] hz)
        {
            var times = Enumerable.Range(0, count).Select(i => i / rate).ToArray();
            var holder = new DataHolder(times, project) { Name = "rec" };
            foreach (var f in hz)
            {
                holder.Add(times.Select(t => Math.Exp(-0.2 * t) * Math.Sin(2 * Math.PI * f * t)).ToArray()).Name = "ch" + f;
            }
            project.AddDataHolder(holder);
            return holder;
        }

        /// <summary>A text file: an optional header line, then time and the given columns by tabs.</summary>
        public static string Recording(string header, int count, Func<int, string> line)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            var lines = Enumerable.Range(0, count).Select(line);
            File.WriteAllLines(path, header == null ? lines : new[] { header }.Concat(lines));
            return path;
        }

        public static string TwoChannels(int count = 200)
        {
            return Recording("t\tA\tB", count, i => (i * 0.01).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "\t" + Math.Sin(i * 0.3).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\t" + (i % 7));
        }
    }
}
