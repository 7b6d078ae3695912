using System;

namespace SimConnectClient.MSFS {
    static class Tooling {
        /// <summary>
        /// True for "1", "true" and "yes" in any case; anything else is false.
        /// </summary>
        public static bool ToBool(string text) {
            string t = (text ?? "").Trim();
            return t == "1" || t.Equals("true", StringComparison.OrdinalIgnoreCase) || t.Equals("yes", StringComparison.OrdinalIgnoreCase);
        }
    }
}
