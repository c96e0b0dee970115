/*
 * A child form that exposes its tool strip, its closing event and a node-selection callback.
 */
using System.Windows.Forms;

namespace PribeRex.Spektr.GUI.Interfaces
{
    public interface IChildWindow
    {
        ToolStrip ToolStrip { get; }
        event FormClosingEventHandler FormClosing;
        void NodeSelected();
    }
}
