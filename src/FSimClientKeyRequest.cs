/*
 * Immutable pairing of a key string and an event name with an EventID taken from
 * SimConnectID.GetEventID when the object is built; the ID is visible only inside the assembly.
 */
using System;

namespace SimConnectClient
{
    /// <summary>
    /// absic data structure to register key events with SimConnect (generic client part)
    /// </summary>
    public class FSimClientKeyRequest
    {
        #region data

        private readonly EventID m_eventID = EventID.Dummy;
        private readonly string m_keyString = "";
        private readonly string m_eventName = "";
        #endregion

        #region public properties
        internal EventID EventId { get => m_eventID; }
        public string KeyString { get => m_keyString; }
        public string EventName { get => m_eventName; }

        #endregion

        #region public function

        /// <summary>
        /// The event name is trimmed, so a null eventName throws here; the key string is stored as
        /// given.
        /// </summary>
        public FSimClientKeyRequest (string keyString, string eventName)
        {
            m_keyString = keyString;
            m_eventName = eventName.Trim();
            m_eventID = SimConnectID.GetEventID();
        }

        #endregion
    }
}
