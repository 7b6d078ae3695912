using System;
using System.IO;

namespace SimConnectClient.MSFS.IniLib {
    /// <summary>
    /// One "name=value" line of an INI file.
    /// </summary>
    class IniItem {
        public string Name { get; private set; }
        public string Value { get; private set; }
        public bool Valid { get => !String.IsNullOrWhiteSpace(Name); }

        public IniItem(string name, string value) {
            Name = (name ?? "").Trim();
            Value = (value ?? "").Trim();
        }

        /// <summary>
        /// The catalogue key of a name: trimmed and upper case, so lookups ignore case.
        /// </summary>
        public static string CatalogName(string name) {
            return (name ?? "").Trim().ToUpperInvariant();
        }

        public override string ToString() {
            return Name + "=" + Value;
        }

        public void Write(StreamWriter streamWriter) {
            streamWriter.WriteLine(ToString());
        }
    }

    /// <summary>
    /// One "[Section]" of an INI file with its items.
    /// </summary>
    class IniSection {
        public string Name { get; private set; }
        public ItemCat Items { get; } = new ItemCat();

        public IniSection(string name) {
            Name = (name ?? "").Trim();
        }

        public static string CatalogName(string name) {
            return IniItem.CatalogName(name);
        }

        public void Write(StreamWriter streamWriter) {
            streamWriter.WriteLine("[" + Name + "]");
            Items.WriteAll(streamWriter);
            streamWriter.WriteLine();
        }
    }

    /// <summary>
    /// Reads an INI or FLT file: "[Section]" headers and "name=value" lines, ';' starts a comment
    /// line. A missing file reads as empty.
    /// </summary>
    class MSiniFile {
        public SectionCat Sections { get; } = new SectionCat();

        public MSiniFile(string filename) {
            if (!File.Exists(filename)) return;
            IniSection section = null;
            foreach (string raw in File.ReadAllLines(filename)) {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) {
                    section = new IniSection(line.Substring(1, line.Length - 2));
                    // a repeated section adds its items to the first one
                    if (!Sections.Add(section)) section = Sections.GetSection(section.Name);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (section == null || line.StartsWith(";") || eq <= 0) continue;
                section.Items.Add(new IniItem(line.Substring(0, eq), line.Substring(eq + 1)));
            }
        }

        /// <summary>
        /// The value of an item, "" when the section or the item is absent.
        /// </summary>
        public string ItemValue(string section, string item) {
            IniItem found = Sections.GetSection(section)?.Items.GetItem(item);
            return found == null ? "" : found.Value;
        }
    }
}
