/*
 * Shows the about dialog as one reused window. Instance makes a new form only when none exists or
 * the last one was disposed, and the OK button hides the form rather than closing it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PribeRex.Spektr.GUI.OtherForms
{
    public partial class About : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public About()
        {
            this.InitializeComponent();
        }
        

        private static About inst;
        public static About Instance
        {
            get
            {
                if (inst == null || inst.IsDisposed) inst = new About();
                return inst;
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void About_Load(object sender, EventArgs e)
        {
            // Leaves the read-only text with no selection and puts focus on OK, so the text is not
            // highlighted when the dialog opens.
            textBox1.Select(0,0);
            button1.Select();
        }

    }
}
