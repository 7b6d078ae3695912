namespace SimConnectClient.Modules.Models
{
    static class UnitConv
    {
        /// <summary>
        /// Meters per second to knots (1 kt = 1852 m per hour).
        /// </summary>
        public static double MSecToKt(double mPerSec)
        {
            return mPerSec * 3600.0 / 1852.0;
        }
    }
}
