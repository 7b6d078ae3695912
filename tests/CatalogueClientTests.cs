using FSimClientIF;
using SimConnectClient.Ctrl;
using SimConnectClient.Data;
using Xunit;

namespace SimConnectClient.Tests
{
    /// <summary>
    /// Drives the client through SimHarness and checks, by the EVENT lines the stub SimConnect
    /// logs, which catalogue requests reach the simulator and with what number. It also checks that
    /// data sets fill their structs from the state text. HandleMessage is expected to answer true
    /// for requests that send an event and false for those that send nothing.
    /// </summary>
    public class CatalogueClientTests
    {
        [Fact]
        public void CatalogueRequestsArriveWithTheirData()
        {
            using (var sim = new SimHarness())
            {
                sim.Connect();
                // Pitch -10 goes out as the unsigned 32-bit value 4294967286, that is 2^32 - 10,
                // so a negative argument wraps rather than being rejected.
                Assert.True(sim.Client.HandleMessage(CameraCtrl.AxisPan_Pitch_deg(-10)));
                Assert.True(sim.Client.HandleMessage(EngineCtrl.TurbIgnition(EngineNum.Engine2, SwitchState.ON)));
                Assert.True(sim.Client.HandleMessage(ComNavCtrl.Com1set_stdby_Hz(121500000)));
                // The expected 19 is the same number that
                // PanelReadsTheSimulatorAndSendsEnableDisableAsOneAndZero reads back as
                // FuelTank.LEFTMAIN.
                Assert.True(sim.Client.HandleMessage(FuelCtrl.FuelSelector(EngineNum.EngGlobal, FuelTank.LEFTMAIN)));
                Assert.Equal(new[] { "EVENT AXIS_PAN_PITCH 4294967286", "EVENT TURBINE_IGNITION_SWITCH_SET2 2",
                    "EVENT COM_STBY_RADIO_SET_HZ 121500000", "EVENT FUEL_SELECTOR_SET 19" }, sim.Log("EVENT"));
            }
        }

        [Fact]
        public void FallThroughModeSendsNothing()
        {
            using (var sim = new SimHarness())
            {
                sim.Connect();
                // The Up, Toggle and On modes here and the bare ACTION request all fall through:
                // each answers false and adds nothing to the EVENT log.
                Assert.False(sim.Client.HandleMessage(EngineCtrl.Starter(EngineNum.Engine1, CmdMode.Up)));
                Assert.False(sim.Client.HandleMessage(ComNavCtrl.Com2Set(CmdMode.Toggle)));
                Assert.False(sim.Client.HandleMessage(AircraftCtrl.Alternator_Engine(EngineNum.Engine1, CmdMode.On)));
                Assert.False(sim.Client.HandleMessage(AutopilotCtrl.HDG(CmdMode.Toggle)));
                Assert.False(sim.Client.HandleMessage(ComNavCtrl.ACTION));
                Assert.Empty(sim.Log("EVENT"));
            }
        }

        [Fact]
        public void G1000FollowsTheAutopilotData()
        {
            string autopilot = AutopilotData.Instance.DataName;
            using (var sim = new SimHarness("PLANE HEADING DEGREES MAGNETIC=123.9", "GPS DRIVES NAV1=1", "AUTOPILOT VERTICAL HOLD=1",
                "AUTOPILOT FLIGHT LEVEL CHANGE=1"))
            {
                sim.Connect(autopilot);
                // Heading 123.9 is expected to reach the bug as 123, so the fraction is dropped
                // rather than rounded up.
                Assert.True(sim.Client.HandleMessage(G1000Ctrl.PFD_HDG_synch));
                // GPS drives the CDI: the course knob does nothing
                Assert.False(sim.Client.HandleMessage(G1000Ctrl.PFD_CRS_inc));
                // VS hold wins over FLC
                Assert.True(sim.Client.HandleMessage(G1000Ctrl.MFD_NOSE_up));

                // The state given here leaves out GPS DRIVES NAV1 and AUTOPILOT VERTICAL HOLD, and
                // the later asserts expect both off, as a variable with no state line reads as 0;
                // so the course knob now works and FLC alone decides the nose keys.
                sim.WaitFor(() => sim.SetState("AUTOPILOT NAV SELECTED=2", "NAV RADIAL:2=90", "AUTOPILOT FLIGHT LEVEL CHANGE=1"), 2, autopilot);
                // With NAV SELECTED=2 the course keys go to VOR2, and the sync is expected to set
                // VOR2 from NAV RADIAL:2=90 as 270.
                Assert.True(sim.Client.HandleMessage(G1000Ctrl.PFD_CRS_inc));
                Assert.True(sim.Client.HandleMessage(G1000Ctrl.MFD_CRS_synch));
                // With only FLC on, nose down is expected to lower the speed target,
                // AP_SPD_VAR_DEC.
                Assert.True(sim.Client.HandleMessage(G1000Ctrl.MFD_NOSE_down));

                sim.WaitFor(() => sim.SetState("AUTOPILOT NAV SELECTED=1"), 2, autopilot);
                Assert.True(sim.Client.HandleMessage(G1000Ctrl.PFD_CRS_dec));
                // With neither VS hold nor FLC on, nose up is expected to move the pitch
                // reference.
                Assert.True(sim.Client.HandleMessage(G1000Ctrl.MFD_NOSE_up));
                Assert.Equal(new[] { "EVENT HEADING_BUG_SET 123", "EVENT AP_VS_VAR_INC 0", "EVENT VOR2_OBI_INC 0", "EVENT VOR2_SET 270",
                    "EVENT AP_SPD_VAR_DEC 0", "EVENT VOR1_OBI_DEC 0", "EVENT AP_PITCH_REF_INC_UP 0" }, sim.Log("EVENT"));
            }
        }

        [Fact]
        public void EachDataSetReadsTheFieldsAtTheEndOfItsLayout()
        {
            // Each state line targets a field near the end of its set's definition; the stub packs
            // the values back to back in definition order, so a wrong size or order earlier in a
            // definition would shift the bytes and break these reads.
            using (var sim = new SimHarness(
                "SMART CAMERA LIST:9=3", "SMART CAMERA LIST DESCRIPTION:8=Tower", "SMART CAMERA LIST DESCRIPTION:9=Runway",
                "COM STANDBY FREQ TYPE:2=TWR", "TRANSPONDER CODE:1=7000", "NAV STANDBY FREQUENCY:2=113.9",
                "GENERAL ENG STARTER:3=1", "GENERAL ENG GENERATOR SWITCH:4=1",
                "TACAN STATION RADIAL ERROR:1=-3.5", "TACAN STATION RADIAL ERROR:2=7.25", "NAV RADIAL ERROR:2=1.5", "TACAN STATION IDENT:2=TAC",
                "TACAN STATION CDI:2=64", "TACAN STATION TOFROM:1=1", "TACAN STATION TOFROM:2=2",
                "BLEED AIR APU=1", "GENERAL ENG MASTER ALTERNATOR:4=1",
                "PROP DEICE SWITCH:4=1", "RECIP MIXTURE RATIO:4=0.07",
                "DESIGN SPEED VS1=48", "DESIGN TAKEOFF SPEED=55"))
            {
                foreach (var request in new[] { CameraROData.SimClientRequest(1), ComData.SimClientRequest(1), ControlsData.SimClientRequest(1), NavData.SimClientRequest(1) })
                    sim.Client.AddDataRequest(request);
                sim.Connect(CameraROData.Instance.DataName, ComData.Instance.DataName, ControlsData.Instance.DataName, NavData.Instance.DataName,
                    ElectricalData.Instance.DataName, EngineData.Instance.DataName, DesignData.Instance.DataName);

                var camera = CameraROData.Instance.SimDataStruct;
                Assert.Equal("Tower", camera.SmartCam_Target_08_name);
                Assert.Equal("Runway", camera.SmartCam_Target_09_name);
                Assert.Equal(3, (int)camera.SmartCam_Target_09_type);
                var com = ComData.Instance.SimDataStruct;
                Assert.Equal("TWR", com.Com2_FreqStdby_type);
                Assert.Equal(7000, com.Transponder_code);
                Assert.Equal(113.9f, com.Nav2_FreqStdby_mhz);
                var controls = ControlsData.Instance.SimDataStruct;
                Assert.True(controls.EngineStarter_on(EngineNum.Engine3));
                Assert.True(controls.EngineGenerator_on(EngineNum.Engine4));
                // Generator 3 has no state line, so it reads 0 and is off.
                Assert.False(controls.EngineGenerator_on(EngineNum.Engine3));
                var nav = NavData.Instance.SimDataStruct;
                Assert.Equal(-3.5f, nav.Tac1_RadialError_deg);
                Assert.Equal(7.25f, nav.Tac2_RadialError_deg);
                Assert.Equal("TAC", nav.Tac2_Ident);
                Assert.Equal(64, nav.Tac2_CDI_dots);
                Assert.Equal(2, nav.Tac2_fromTo_flag);
                Assert.Equal(1.5f, nav.Nav2_RadialError_deg);
                // TOFROM 1 is expected to read as TO and 2 as FROM, while Tac2_fromTo_flag keeps
                // the raw 2.
                Assert.True(nav.Tac1_fromTo_to);
                Assert.True(nav.Tac2_fromTo_from);
                var elec = ElectricalData.Instance.SimDataStruct;
                Assert.True(elec.APU_BleedAir_active);
                Assert.True(elec.AltGen_on(EngineNum.Num4));
                var engine = EngineData.Instance.SimDataStruct;
                Assert.True(engine.PropAntiIce_on(EngineNum.Engine_4));
                Assert.Equal(0.07f, engine.MixtureRatio4_ratio);
                var design = DesignData.Instance.SimDataStruct;
                Assert.Equal(48f, design.DesingSpeedVS1_kt);
                Assert.Equal(55f, design.DesingSpeedTakeoff_kt);
            }
        }
    }
}
