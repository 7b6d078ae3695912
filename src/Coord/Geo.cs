using System;

namespace CoordLib
{
    static class Geo
    {
        /// <summary>
        /// Folds an angle in degrees into -90..90 as a latitude folds over the pole, e.g. 100 gives
        /// 80 and -100 gives -80.
        /// </summary>
        public static double Wrap90(double deg)
        {
            deg = Math.IEEERemainder(deg, 360.0);
            if (deg > 90.0) return 180.0 - deg;
            if (deg < -90.0) return -180.0 - deg;
            return deg;
        }
    }
}
