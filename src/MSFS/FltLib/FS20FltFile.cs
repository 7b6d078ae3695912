using System.IO;

using FSimClientIF.Flightplan;

using SimConnectClient.MSFS.IniLib;

namespace SimConnectClient.MSFS.FltLib
{
    /// <summary>
    /// Data holder of a MSFS2020 FLT file.
    /// </summary>
    public class FS20FltFile
    {
        /// <summary>
        /// True if valid (if constructing succeded).
        /// </summary>
        // ReSharper disable once MemberCanBePrivate.Global
        public bool Valid { get; private set; } = false;

        /// <summary>
        /// True if valid (Valid) and is a normal FLT (not a save file).
        /// </summary>
        public bool IsNormalFile { get { return Valid && !m_isSave; } }

        /// <summary>
        /// True if valid (Valid) and is a save file (not a normal FLT).
        /// </summary>
        public bool IsSaveFile { get { return Valid && m_isSave; } }

        /// <summary>
        /// Filename of that FLT file.
        /// </summary>
        public string FLTfile { get; private set; } = "";
        /// <summary>
        /// Flightplan for that FLT (saved in internal format).
        /// </summary>
        public FlightPlan FlightPlan { get; private set; } = new FlightPlan();

        /// <summary>
        /// This is read only through IsNormalFile and IsSaveFile, which check Valid first.
        /// </summary>
        private bool m_isSave = false;

        /// <summary>
        ///  Constructor. Loads the FLT-file and interprets it..
        /// </summary>
        /// <param name="filename">Filename.</param>
        public FS20FltFile(string filename)
        {
            // A missing file returns early, leaving Valid false, FLTfile empty and FlightPlan an
            // empty plan, so IsNormalFile and IsSaveFile both read false.
            if (File.Exists(filename) == false)
                return;
            FLTfile = filename;
            MSiniFile fn = new MSiniFile(filename);
            string save = fn.ItemValue("Options", "Save");
            // Only the Save entry of the Options section decides the kind, and either branch marks
            // the file valid.
            if (Tooling.ToBool(save))
            {
                m_isSave = true;
                Valid = true;
            }
            else
            {
                m_isSave = false;
                Valid = true;
            }
            // The plan is decoded for normal and save files alike.
            FlightPlan = FltDecoder.DecodeFlightplan(fn);
        }
    }
}
