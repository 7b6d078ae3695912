using System;
using FSimClientIF;

namespace SimConnectClient.Modules
{
    /// <summary>
    /// Base of the client's modules: the client resets them on connect and paces them every tick;
    /// a module tells its hosts of new data through ModuleDataArrived.
    /// </summary>
    abstract class DumpClass<T>
    {
        protected string p_moduleName = "";

        /// <summary>
        /// Raised after the module has updated itself from newly arrived data.
        /// </summary>
        public event EventHandler<ClientDataArrivedEventArgs> ModuleDataArrived;

        public abstract bool Enabled { get; set; }

        public abstract string SimVarsAsJsonString { get; }

        /// <summary>
        /// Called by the client when a connection opens: the module adds its data requests.
        /// </summary>
        public abstract void ResetModule();

        /// <summary>
        /// Called by the client on every pace tick with the milliseconds since it connected.
        /// </summary>
        public abstract void PaceModule(ulong tick_msec);

        protected abstract void UpdateModule();

        protected void OnDataArrival(string dataRefName)
        {
            UpdateModule();
            ModuleDataArrived?.Invoke(this, new ClientDataArrivedEventArgs(dataRefName));
        }
    }
}
