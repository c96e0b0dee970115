/*
 * Starts WinForms with visual styles and runs MainForm.Instance as the main window until it
 * closes.
 */
using System;
using System.Windows.Forms;
using PribeRex.Spektr.GUI.MainForms;

namespace PribeRex.Spektr.GUI
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(MainForm.Instance);
        }
    }
}
