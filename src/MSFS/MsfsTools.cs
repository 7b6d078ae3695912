/*
 * Reads package description files with DataContractJsonSerializer. MsLayout loads layout.json and
 * picks out the paths of the known config files, while MsManifest loads manifest.json and decides
 * whether the package is an aircraft that matches a title. JsonTools does all reading and writing;
 * any read failure becomes default(T), which is null for these classes, so callers of GetLayout
 * and GetManifest must check for null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace SimConnectClient.MSFS {
    [DataContract()]
    class MsLayout {
        public const string AcftCfgFile = "aircraft.cfg";
        public const string EnginesCfgFile = "engines.cfg";
        public const string CockpitCfgFile = "cockpit.cfg";
        public const string FModelCfgFile = "flight_model.cfg";

        [DataMember(Name = "content", IsRequired = true)]
        public List<MsLayoutEntry> Content { get; private set; } = new List<MsLayoutEntry>();

        public string AircraftCfg {
            get {
                // The match is on a lowercased suffix, so "SimObjects/X/Aircraft.CFG" matches but
                // so would "myaircraft.cfg". The first match in Content order wins, and "" is
                // returned when there is none.
                var acft = Content.Where(x => x.FilePath.ToLowerInvariant().EndsWith(AcftCfgFile));
                if (acft == null) return "";
                if (acft.Count() == 0) return "";
                return acft.First().FilePath;
            }
        }

        public string EnginesCfg {
            get {
                var eng = Content.Where(x => x.FilePath.ToLowerInvariant().EndsWith(EnginesCfgFile));
                if (eng == null) return "";
                if (eng.Count() == 0) return "";
                return eng.First().FilePath;
            }
        }

        public string CockpitCfg {
            get {
                var cpt = Content.Where(x => x.FilePath.ToLowerInvariant().EndsWith(CockpitCfgFile));
                if (cpt == null) return "";
                if (cpt.Count() == 0) return "";
                return cpt.First().FilePath;
            }
        }
        public string FlightModelCfg {
            get {
                var fml = Content.Where(x => x.FilePath.ToLowerInvariant().EndsWith(FModelCfgFile));
                if (fml == null) return "";
                if (fml.Count() == 0) return "";
                return fml.First().FilePath;
            }
        }

        /// <summary>
        /// Returns null when layout.json is missing or cannot be parsed.
        /// </summary>
        public static MsLayout GetLayout(string path) {
            return JsonTools.FromJsonFile<MsLayout>(Path.Combine(path, "layout.json"));
        }
    }

    [DataContract()]
    class MsLayoutEntry {
        [DataMember(Name = "path", IsRequired = true)]
        public string FilePath { get; private set; }
    }

    [DataContract()]
    class MsManifest {
        [DataMember(Name = "content_type", IsRequired = true)]
        public string ContentType { get; private set; }

        [DataMember(Name = "title", IsRequired = true)]
        public string Title { get; private set; }

        [DataMember(Name = "creator", IsRequired = true)]
        public string Creator { get; private set; }

        public bool isAircraft  {
            // The comparison ignores case, so "Aircraft" and "AIRCRAFT" both count.
            get => ContentType.ToUpperInvariant() == "AIRCRAFT"; 
        }

        public bool TitleMatch(string sought) {
            if (!isAircraft) return false;
            if (sought.StartsWith(Title)) return true;
            // Matches when Title appears anywhere in sought; for example, Title "Cessna 152"
            // matches sought "Asobo Cessna 152 G".
            if (sought.Contains(Title)) return true;
            return false;
        }

        public static MsManifest GetManifest(string path) {
            string mfn = path;
            // Accepts either a folder or a path that already ends in manifest.json; this suffix
            // check is case-sensitive.
            if (!mfn.EndsWith("manifest.json")) 
                mfn = Path.Combine(path, "manifest.json");
            return JsonTools.FromJsonFile<MsManifest>(mfn);
        }
    }

    class JsonTools {
        public static T FromJsonStream<T>(Stream jStream) {
            try {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                // Malformed JSON, or a missing member marked IsRequired, throws inside ReadObject,
                // and that is turned into default(T).
                return (T)ser.ReadObject(jStream);
            } catch (Exception) {
                return default(T);
            }
        }

        public static T FromJsonFile<T>(string jFilename) {
            T res = default(T);
            // When the file does not exist it is never opened, and default(T) is returned.
            if (File.Exists(jFilename))
                using (var fs = File.OpenRead(jFilename)) {
                    res = FromJsonStream<T>(fs);
                }
            return res;
        }


        public static T FromJsonString<T>(string json) {
            T res = default(T);
            using (Stream sin = StreamFromString(json)) {
                res = FromJsonStream<T>(sin);
            }
            return res;
        }

        /// <summary>
        /// The writer is left undisposed because disposing it would close the MemoryStream.
        /// Rewinding to position 0 lets the serializer read from the start.
        /// </summary>
        private static Stream StreamFromString(string s) {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        public static bool ToJsonStream<T>(Stream jStream, T data) {
            try {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                ser.WriteObject(jStream, data);
                return true;
            } catch (Exception) {
                return false;
            }
        }

        public static bool ToJsonFile<T>(string jFilename, T data) {
            bool res;
            // An existing file is never overwritten; false is returned without touching it.
            if (File.Exists(jFilename)) {
                return false;
            } else {
                using (var fs = File.OpenWrite(jFilename)) {
                    res = ToJsonStream<T>(fs, data);
                }
            }
            return res;
        }

        public static string ToJsonString<T>(T data) {
            string res = "";
            using (var ms = new MemoryStream()) {
                if (ToJsonStream<T>(ms, data)) {
                    ms.Flush();
                    // WriteObject leaves the position at the end, so it must be rewound before
                    // reading. If serialization fails, the result stays "".
                    ms.Position = 0;
                    using (var sr = new StreamReader(ms)) {
                        res = sr.ReadToEnd();
                    }
                }
            }
            return res;
        }
    }
}
