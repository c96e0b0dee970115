/*
 * Converts diagram coordinates into integer point positions, one method per axis.
 */
namespace PribeRex.Spektr.GUI.Components.ChartComponents
{
    public interface IDiagramToPoint
    {
        int DiagramXToPointX(double argument);
        int DiagramYToPointY(double argument);
    }
}
