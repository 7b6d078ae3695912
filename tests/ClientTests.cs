using System;
using FSimIF;
using SimConnectClient.Data;
using Xunit;
using Client = SimConnectClient.SimConnectClient;

namespace SimConnectClient.Tests
{
    /// <summary>
    /// Checks the client's connect, poll, reply, value and key paths against the stub SimConnect,
    /// plus the poll interval countdown.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public void ConnectWithoutSimulatorAnswersFalse()
        {
            // The stub constructor throws COMException when this file is missing, so Connect must
            // catch it to answer false; the variable stays set for the rest of the process.
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN_STATE", "/nonexistent/state.txt");
            Assert.False(Client.Instance.Connect());
            Assert.False(Client.Instance.IsConnected);
        }

        [Fact]
        public void PolledDataSetDeliversItsValues()
        {
            using (var sim = new SimHarness("ELECTRICAL MASTER BATTERY:1=1", "ELECTRICAL BATTERY VOLTAGE:1=24.5", "GENERAL ENG MASTER ALTERNATOR:2=1"))
            {
                sim.Connect(ElectricalData.Instance.DataName);
                var elec = ElectricalData.Instance.SimDataStruct;
                Assert.True(elec.Batt1_on);
                // Battery 2 has no state line and reads 0, off.
                Assert.False(elec.Batt2_on);
                Assert.Equal(24.5f, elec.Batt1_voltage);
                Assert.True(elec.AltGen_on(FSimClientIF.EngineNum.Num2));
            }
        }

        [Fact]
        public void ReplyRequestSendsItsValues()
        {
            using (var sim = new SimHarness("DESIGN CRUISE ALT=5000"))
            {
                sim.Connect(DesignData.Instance.DataName);
                // Sending the struct goes through SetDataOnSimObject, which logs the name and the
                // value read back from the struct bytes; that value then also shadows the state
                // file for later reads.
                DesignData.Instance.SimDataStruct.DesingCruiseAlt_ft = 8500;
                Assert.True(sim.Client.HandleMessage(FSimClientRequest.DataSendRequest_struct(DesignData.Instance.DataName, DesignData.Instance)));
                Assert.Contains("SETDATA DESIGN CRUISE ALT=8500", sim.Log("SETDATA"));
            }
        }

        [Fact]
        public void ValueRequestDeliversItsValue()
        {
            using (var sim = new SimHarness("PLANE ALTITUDE=1416.5", "SIM ON GROUND=1"))
            {
                var altitude = FSimClientRequest.DataRequest_valueType("PLANE ALTITUDE", "feet", DataType.Double, 1);
                var onGround = FSimClientRequest.DataRequest_valueType("SIM ON GROUND", "Bool", DataType.Bool, 1);
                // a poll without a connection sends nothing and leaves no query pending
                altitude.RequestDataFromSimConnect(null);
                sim.Client.AddDataRequest(altitude);
                sim.Client.AddDataRequest(onGround);
                sim.Connect("PLANE ALTITUDE", "SIM ON GROUND");
                Assert.Equal(1416.5, altitude.DataElement.Double_);
                Assert.True(onGround.DataElement.Bool_);
            }
        }

        [Fact]
        public void KeyRequestMapsItsKeyToItsEvent()
        {
            using (var sim = new SimHarness())
            {
                sim.Connect();
                // The log line shows the event name without its spaces, and the stub logs a mapped
                // name exactly as given, so the trimming happens in the client before
                // MapClientEventToSimEvent.
                sim.Client.AddKeyRequest(new FSimClientKeyRequest("Ctrl+Shift+L", " TOGGLE_TAXI_LIGHTS "));
                Assert.Equal(new[] { "KEY Ctrl+Shift+L TOGGLE_TAXI_LIGHTS" }, sim.Log("KEY"));
            }
        }

        [Fact]
        public void PollIsDueOnTheFirstTickAndThenEveryIntervalTicks()
        {
            var request = FSimClientRequest.DataRequest_valueType("PLANE ALTITUDE", "feet", DataType.Double, 3);
            bool[] due = new bool[7];
            // With interval 3 the request is due on calls 0, 3 and 6: the first call is due and
            // then every third one.
            for (int i = 0; i < due.Length; i++) due[i] = request.DecAndTestInterval();
            Assert.Equal(new[] { true, false, false, true, false, false, true }, due);
        }
    }
}
