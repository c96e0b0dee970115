/*
 * Gives numeric format strings: four decimals for frequencies, two for charts and phase.
 */
namespace PribeRex.Spektr.DomainObjects.Utils
{
    public static class Constans
    {
        public static string FrequancyFormat = "0.0000";
        public static string FrequancyFormatForChart = "0.00";
        public static string PhaseFormat = "0.00";
    }
}
