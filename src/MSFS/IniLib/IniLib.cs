/*
 * ItemCat and SectionCat are dictionary catalogs of IniItem and IniSection objects, keyed by the
 * CatalogName form of each name so that lookups, adds and removes all use the same key. Add
 * refuses a second entry whose key matches an existing one, GetItem and GetSection return null for
 * an unknown name, and WriteAll hands the shared StreamWriter to each entry in turn.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SimConnectClient.MSFS.IniLib {
    class ItemCat {
        public int Count { get => _catalog.Count; }
        public void Clear() {
            _catalog.Clear();
        }

        // Add item
        public bool Add(IniItem item) {
            // An item whose Valid is false is refused before any key is built, so it never enters
            // the catalog.
            if (!item.Valid) return false;
            string key = IniItem.CatalogName(item.Name);
            // A duplicate key returns false and leaves the item already stored in place, so the
            // first item added under a name wins.
            if (!_catalog.ContainsKey(key)) {
                _catalog.Add(IniItem.CatalogName(item.Name), item);
                return true;
            } else return false;
        }

        // Retrieve item
        public IniItem GetItem(string itemName) {
            // Check if valid name
            if (String.IsNullOrWhiteSpace(itemName)) throw new ArgumentException("The Item name cannot be empty");
            // Scrub name
            itemName = IniItem.CatalogName(itemName);
            // An unknown name gives null rather than an exception; only a null or whitespace name
            // throws.
            if (_catalog.ContainsKey(itemName)) return _catalog[itemName];
            return null;
        }

        // Remove item
        public void Remove(string itemName) {
            // Removing a name that is not present does nothing, because Dictionary.Remove just
            // returns false.
            itemName = IniItem.CatalogName(itemName);
            _catalog.Remove(itemName);
        }

        public List<string> ItemList() {
            List<string> list = new List<string>();
            foreach (KeyValuePair<string, IniItem> entry in _catalog) {
                // Validity is checked again when listing, and only entries whose Valid is true
                // contribute their ToString text.
                if (entry.Value.Valid) list.Add(entry.Value.ToString());
            }
            return list;
        }

        // Write all
        public void WriteAll(StreamWriter streamWriter) {
            // Entries are written in the dictionary's enumeration order, which is not guaranteed
            // to match the order they were added.
            foreach (var item in _catalog.Values) {
                item.Write(streamWriter);
            }
        }

        private Dictionary<string, IniItem> _catalog = new Dictionary<string, IniItem>();
    }

    // Section Catalog
    class SectionCat {
        public int Count { get => _catalog.Count; }
        public void Clear() {
            _catalog.Clear();
        }

        /// <summary>
        /// Unlike ItemCat.Add, there is no validity check here; the only reason for refusal is a
        /// duplicate key.
        /// </summary>
        public bool Add(IniSection section) {
            string key = IniSection.CatalogName(section.Name);
            if (!_catalog.ContainsKey(key)) {
                _catalog.Add(key, section);
                return true;
            } else return false;
        }

        /// <summary>
        /// There is no blank-name check here, unlike ItemCat.GetItem, so the name goes straight to
        /// CatalogName.
        /// </summary>
        public IniSection GetSection(string sectionName) {
            sectionName = IniSection.CatalogName(sectionName);
            if (_catalog.ContainsKey(sectionName)) return _catalog[sectionName];
            return null;
        }

        // Remove section
        public void Remove(string sectionName) {
            // Scrub section name
            sectionName = IniSection.CatalogName(sectionName);
            _catalog.Remove(sectionName);
        }

        public void WriteAll(StreamWriter streamWriter) {
            foreach (var item in _catalog.Values) {
                item.Write(streamWriter);
            }
        }

        private Dictionary<string, IniSection> _catalog = new Dictionary<string, IniSection>();
    }
}
