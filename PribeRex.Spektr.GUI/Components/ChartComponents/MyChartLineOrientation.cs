namespace PribeRex.Spektr.GUI.Components.ChartComponents
{
    //Horizontale und Vertikale Linien müssen unterschieden werden, da der 
    //Most-Right-Bestimmungsmechanismus geht so am besten
    public enum MyChartLineOrientation
    {
        Vertical,
        Horizontal
    }
}
