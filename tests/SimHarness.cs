using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using Client = SimConnectClient.SimConnectClient;

// the client is one instance for the process, so the tests run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimConnectClient.Tests
{
    /// <summary>
    /// Points the stand-in at a state file and a log file of the test's own and connects the client.
    /// </summary>
    sealed class SimHarness : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "simtest-" + Guid.NewGuid().ToString("N"));
        public string StatePath => Path.Combine(m_dir, "state.txt");
        public string LogPath => Path.Combine(m_dir, "log.txt");
        public Client Client => Client.Instance;

        public SimHarness(params string[] state)
        {
            Directory.CreateDirectory(m_dir);
            SetState(state);
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_STATE", StatePath);
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", LogPath);
        }

        public void SetState(params string[] state) => File.WriteAllLines(StatePath, state);

        /// <summary>
        /// The stand-in's log lines of one kind: EVENT, SETDATA or KEY.
        /// </summary>
        public string[] Log(string kind) => (File.Exists(LogPath) ? File.ReadAllLines(LogPath) : new string[0]).Where(l => l.StartsWith(kind + " ")).ToArray();

        /// <summary>
        /// Runs the action (connecting, or changing the state) and waits until each name has arrived
        /// 'times' times after it.
        /// </summary>
        public void WaitFor(Action action, int times, params string[] names)
        {
            var counts = new Dictionary<string, int>();
            var done = new ManualResetEventSlim();
            EventHandler<FSimClientIF.ClientDataArrivedEventArgs> handler = (s, e) =>
            {
                lock (counts)
                {
                    counts[e.DataRefName] = counts.TryGetValue(e.DataRefName, out int n) ? n + 1 : 1;
                    if (names.All(x => counts.TryGetValue(x, out int c) && c >= times)) done.Set();
                }
            };
            Client.DataArrived += handler;
            try
            {
                action();
                Assert.True(done.Wait(TimeSpan.FromSeconds(15)), "no data for " + string.Join(", ", names));
            }
            finally { Client.DataArrived -= handler; }
        }

        public void Connect(params string[] names) => WaitFor(() => Assert.True(Client.Connect()), 1, names);

        public void Dispose()
        {
            Client.Disconnect();
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_STATE", null);
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_LOG", null);
            Directory.Delete(m_dir, true);
        }
    }
}
