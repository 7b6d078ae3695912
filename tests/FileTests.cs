using System;
using System.IO;
using SimConnectClient.MSFS;
using SimConnectClient.MSFS.FltLib;
using SimConnectClient.MSFS.IniLib;
using Xunit;

namespace SimConnectClient.Tests
{
    /// <summary>
    /// Writes small INI, FLT, layout and manifest files into a fresh temporary directory and checks
    /// what the file readers give back. xUnit builds a new class instance for each test, so each
    /// test gets its own directory, which Dispose deletes with all its content.
    /// </summary>
    public class FileTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "filetest-" + Guid.NewGuid().ToString("N"));

        public FileTests() => Directory.CreateDirectory(m_dir);

        public void Dispose() => Directory.Delete(m_dir, true);

        private string Write(string name, string text)
        {
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void IniFileGivesItsValuesAndEmptyForAbsentOnes()
        {
            // Section and item names match in any case, values are trimmed, lines starting with
            // ';' are skipped, and an absent section or item gives an empty string.
            var ini = new MSiniFile(Write("a.ini", "; comment\n[General]\n Title = Trainer \n;Title=commented\natc_id=HB-ABC\n[fltsim.0]\ntitle=Livery\n"));
            Assert.Equal("Trainer", ini.ItemValue("general", "TITLE"));
            Assert.Equal("HB-ABC", ini.ItemValue("GENERAL", "atc_id"));
            Assert.Equal("Livery", ini.ItemValue("FLTSIM.0", "title"));
            Assert.Equal("", ini.ItemValue("General", "absent"));
            Assert.Equal("", ini.ItemValue("Absent", "title"));

            // written back as INI text, the file reads again
            string copy = Path.Combine(m_dir, "copy.ini");
            using (var writer = new StreamWriter(copy)) ini.Sections.WriteAll(writer);
            var again = new MSiniFile(copy);
            Assert.Equal("Trainer", again.ItemValue("General", "Title"));
            Assert.Equal("Livery", again.ItemValue("fltsim.0", "title"));
        }

        [Fact]
        public void SaveFltFileGivesItsWaypointsWithSignedCoordinates()
        {
            // waypoint.1 comes before waypoint.0 in the text, yet Waypoints[0] is LSZH, so the
            // list follows the index numbers, not the file order.
            var flt = new FS20FltFile(Write("save.flt",
                "[Options]\nSave=True\n\n[ATC_ActiveFlightPlan.0]\n" +
                "waypoint.1=, SCEL, , SCEL, A, S33° 23' 34.20\", W70° 47' 40.80\", +001555.00, , , \n" +
                "waypoint.0=, LSZH, , LSZH, A, N47° 27.48', E8° 32.90', +001416.00, , , \n"));
            Assert.True(flt.IsSaveFile);
            Assert.False(flt.IsNormalFile);
            Assert.Equal(2, flt.FlightPlan.Waypoints.Count);
            var zurich = flt.FlightPlan.Waypoints[0];
            Assert.Equal("LSZH", zurich.Ident);
            Assert.Equal("A", zurich.WaypointType);
            // N47° 27.48' is 47 + 27.48/60 = 47.458 and E8° 32.90' is 8 + 32.9/60 ≈ 8.5483; the S
            // and W of the second waypoint make its degrees negative.
            Assert.Equal(47.458, zurich.Lat_deg, 3);
            Assert.Equal(8.5483, zurich.Lon_deg, 4);
            Assert.Equal(1416.0, zurich.Alt_ft);
            var santiago = flt.FlightPlan.Waypoints[1];
            Assert.Equal("SCEL", santiago.Ident);
            Assert.Equal(-(33 + 23 / 60.0 + 34.2 / 3600), santiago.Lat_deg, 6);
            Assert.Equal(-(70 + 47 / 60.0 + 40.8 / 3600), santiago.Lon_deg, 6);
            Assert.Equal(1555.0, santiago.Alt_ft);
        }

        [Fact]
        public void FltFileWithoutPlanIsNormalAndMissingFileIsNotValid()
        {
            var flt = new FS20FltFile(Write("plain.flt", "[Options]\nSave=False\n"));
            Assert.True(flt.IsNormalFile);
            Assert.Empty(flt.FlightPlan.Waypoints);
            // A missing file gives an object whose Valid is false rather than an exception.
            Assert.False(new FS20FltFile(Path.Combine(m_dir, "missing.flt")).Valid);
        }

        [Fact]
        public void LayoutFindsTheConfigFilesBySuffix()
        {
            Write("layout.json", "{\"content\":[{\"path\":\"SimObjects/Airplanes/Trainer/aircraft.cfg\",\"size\":1},"
                + "{\"path\":\"SimObjects/Airplanes/Trainer/ENGINES.CFG\",\"size\":2}]}");
            var layout = MsLayout.GetLayout(m_dir);
            Assert.Equal("SimObjects/Airplanes/Trainer/aircraft.cfg", layout.AircraftCfg);
            // The match ignores case, as ENGINES.CFG is found, and a config file absent from the
            // layout gives an empty string.
            Assert.Equal("SimObjects/Airplanes/Trainer/ENGINES.CFG", layout.EnginesCfg);
            Assert.Equal("", layout.CockpitCfg);
        }

        [Fact]
        public void AircraftManifestMatchesALongerTitle()
        {
            Write("manifest.json", "{\"content_type\":\"AIRCRAFT\",\"title\":\"Trainer 172\",\"creator\":\"someone\"}");
            var manifest = MsManifest.GetManifest(m_dir);
            Assert.True(manifest.isAircraft);
            // A sim title that starts with the manifest title matches; one that shares nothing
            // with it does not.
            Assert.True(manifest.TitleMatch("Trainer 172 Floats"));
            Assert.False(manifest.TitleMatch("Jet 320"));
        }
    }
}
