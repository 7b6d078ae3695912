using System;
using System.Globalization;
using System.Text.RegularExpressions;

using FSimClientIF.Flightplan;

using SimConnectClient.MSFS.IniLib;

namespace SimConnectClient.MSFS.FltLib {
    /// <summary>
    /// Decodes the flight plan of a FLT file.
    /// </summary>
    static class FltDecoder {
        private const string c_planSection = "ATC_ActiveFlightPlan.0";

        /// <summary>
        /// Reads waypoint.0, waypoint.1, ... of [ATC_ActiveFlightPlan.0] until one is missing. Each
        /// is a comma list: field 1 the ident, 4 the type, 5 latitude, 6 longitude, 7 altitude (ft).
        /// A file without the section gives an empty plan.
        /// </summary>
        public static FlightPlan DecodeFlightplan(MSiniFile fltFile) {
            var plan = new FlightPlan();
            for (int i = 0; ; i++) {
                string wp = fltFile.ItemValue(c_planSection, "waypoint." + i);
                if (wp == "") break;
                string[] fields = wp.Split(',');
                if (fields.Length < 8) continue;
                plan.Waypoints.Add(new Waypoint(fields[1].Trim(), fields[4].Trim(),
                    DecodeCoord(fields[5]), DecodeCoord(fields[6]), Number(fields[7])));
            }
            return plan;
        }

        /// <summary>
        /// "N47° 27.48'" or "N47° 27' 28.80"" to signed degrees; S and W are negative.
        /// </summary>
        public static double DecodeCoord(string coord) {
            coord = coord.Trim();
            if (coord == "") return 0;
            MatchCollection parts = Regex.Matches(coord, @"\d+(\.\d+)?");
            double deg = 0, scale = 1;
            foreach (Match part in parts) {
                deg += Number(part.Value) / scale;
                scale *= 60;
            }
            char hemisphere = char.ToUpperInvariant(coord[0]);
            return hemisphere == 'S' || hemisphere == 'W' ? -deg : deg;
        }

        private static double Number(string text) {
            double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
            return value;
        }
    }
}
