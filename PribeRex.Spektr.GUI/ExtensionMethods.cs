/*
 * Turns a DataGridView's double buffering on or off by setting its non-public DoubleBuffered
 * instance property through reflection.
 */
using System.Windows.Forms;
using System.Reflection;

namespace PribeRex.Spektr.GUI
{
    public static class ExtensionMethods
    {
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            var dgvType = dgv.GetType();
            var pi = dgvType.GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
    }
}
