using System.Collections.Generic;

namespace FSimClientIF.Flightplan
{
    /// <summary>
    /// The waypoints of a flight plan, in order.
    /// </summary>
    public class FlightPlan
    {
        public List<Waypoint> Waypoints { get; } = new List<Waypoint>();
    }

    public class Waypoint
    {
        public string Ident { get; private set; }
        /// <summary>
        /// The type letter of the FLT file, e.g. A airport, V VOR, I intersection, U user.
        /// </summary>
        public string WaypointType { get; private set; }
        public double Lat_deg { get; private set; }
        public double Lon_deg { get; private set; }
        public double Alt_ft { get; private set; }

        public Waypoint(string ident, string waypointType, double lat_deg, double lon_deg, double alt_ft)
        {
            Ident = ident;
            WaypointType = waypointType;
            Lat_deg = lat_deg;
            Lon_deg = lon_deg;
            Alt_ft = alt_ft;
        }
    }
}
