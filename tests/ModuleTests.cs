using FSimClientIF;
using SimConnectClient.Data;
using SimConnectClient.Modules.Models;
using Xunit;

namespace SimConnectClient.Tests
{
    /// <summary>
    /// Checks the HudBar, Engine, Panel and Vario models: the values they read from the state text
    /// and the events their setters send. The EVENT log collects events in order and keeps them for
    /// the whole test, so later counts include earlier events. The vario tests also feed snapshots
    /// straight into Vario_Model to check its energy arithmetic.
    /// </summary>
    public class ModuleTests
    {
        private static readonly string HudBar = HudBarData.Instance.DataName;
        private static readonly string Engine = EngineData.Instance.DataName;

        [Fact]
        public void HudBarReadsTheSimulatorAndSetsLightsAndFlaps()
        {
            using (var sim = new SimHarness("PLANE ALTITUDE=3500", "AIRSPEED INDICATED=95", "FLAPS NUM HANDLE POSITIONS=3",
                "FLAPS HANDLE INDEX=2", "LIGHT TAXI=1", "TITLE=Trainer", "NUMBER OF ENGINES=2", "PAYLOAD STATION WEIGHT:1=180",
                "PAYLOAD STATION WEIGHT:7=170", "RECIP ENG COWL FLAP POSITION:1=10", "RECIP ENG COWL FLAP POSITION:2=40"))
            {
                var hudBar = sim.Client.HudBar;
                bool moduleTold = false;
                // The handler is attached before Connect so that the first data arrival is seen.
                hudBar.ModuleDataArrived += (s, e) => moduleTold = true;
                sim.Connect(HudBar);
                Assert.True(moduleTold);
                Assert.Equal(3500f, hudBar.AltMsl_ft);
                Assert.Equal(95f, hudBar.IAS_kt);
                Assert.Equal(2, hudBar.FlapsHandleIndex);
                Assert.True(hudBar.Lights_Taxi);
                Assert.Equal("Trainer", hudBar.AcftConfigFile);
                // every payload station counts, and each engine has its own cowl flaps
                Assert.Equal(350f, hudBar.AcftPLS_weight_lbs);
                Assert.Equal(40f, hudBar.Engine2_cowl_prct);
                // The same cowl flap value is expected from the Engine model, though only the
                // HudBar set is named in Connect.
                Assert.Equal(40f, sim.Client.Engine.Engine2_cowl_prct);

                // Each setter below sends at once; the trim of 0.5 goes out as 8191.
                hudBar.Lights_Taxi = false;
                hudBar.FlapsHandleIndex = 1;
                hudBar.AileronTrim_prct = 0.5f;
                Assert.Equal(new[] { "EVENT TAXI_LIGHTS_SET 0", "EVENT FLAPS_1 0", "EVENT AILERON_TRIM_SET_EX1 8191" }, sim.Log("EVENT"));
            }
        }

        [Fact]
        public void EngineAveragesItsLeversAndSetsTheThrottle()
        {
            using (var sim = new SimHarness("NUMBER OF ENGINES=2", "GENERAL ENG THROTTLE LEVER POSITION:1=80",
                "GENERAL ENG THROTTLE LEVER POSITION:2=60", "GENERAL ENG THROTTLE LEVER POSITION:3=100", "GENERAL ENG RPM:2=2300"))
            {
                sim.Connect(Engine);
                var engine = sim.Client.Engine;
                Assert.Equal(2, engine.NumEngines);
                Assert.Equal(2300f, engine.Engine2_rpm);
                // only the first NumEngines levers count
                Assert.Equal(70f, engine.ThrottleLever_prct);

                engine.ThrottleLever_prct = 0.5f;
                Assert.Equal(new[] { "EVENT THROTTLE_SET 8191" }, sim.Log("EVENT"));

                // without engines: reads 0 and sends nothing
                sim.WaitFor(() => sim.SetState("NUMBER OF ENGINES=0", "GENERAL ENG THROTTLE LEVER POSITION:1=80"), 2, Engine);
                // With NUMBER OF ENGINES=0 the lever value reads 0 even though lever 1 is still 80
                // in the state.
                Assert.Equal(0f, engine.ThrottleLever_prct);
                engine.ThrottleLever_prct = 0.9f;
                // Single means the log still holds only the earlier THROTTLE_SET, so the 0.9 set
                // sent nothing.
                Assert.Single(sim.Log("EVENT"));
            }
        }

        [Fact]
        public void PanelReadsTheSimulatorAndSendsEnableDisableAsOneAndZero()
        {
            using (var sim = new SimHarness("ELECTRICAL MASTER BATTERY:1=1", "LIGHT BEACON=1", "FUEL TANK SELECTOR:1=19",
                "FUEL TANK LEFT MAIN CAPACITY=26", "FUEL TANK RIGHT TIP CAPACITY=0", "GENERAL ENG FUEL PUMP SWITCH EX1:1=1", "ATC ID=HB-ABC"))
            {
                sim.Connect(ElectricalData.Instance.DataName, LightsData.Instance.DataName, FuelData.Instance.DataName, AtcData.Instance.DataName);
                var panel = sim.Client.Panel;
                Assert.True(panel.Bat1_on);
                Assert.True(panel.Lights_Beacon);
                Assert.False(panel.Lights_Taxi);
                // Selector 19 in the state reads as LEFTMAIN.
                Assert.Equal(FuelTank.LEFTMAIN, panel.TankSelector1);
                // Left main with capacity 26 counts as used; right tip with 0 and center 1 with no
                // state line do not.
                Assert.True(panel.FuelTankUsed(FuelTank.LEFTMAIN));
                Assert.False(panel.FuelTankUsed(FuelTank.RIGHTTIP));
                Assert.False(panel.FuelTankUsed(FuelTank.CENTER1));
                Assert.Equal("HB-ABC", panel.AcftID);

                panel.Lights_Taxi = true;
                panel.Bat1_on = false;
                panel.DeIce_Engine1 = true;
                panel.Starter2_on = false;
                panel.APU_active = false;
                // the pump's own number goes back unchanged
                panel.FuelPump1_state = panel.FuelPump1_state;
                // Each true goes out as 1 and each false as 0, and setting APU_active to false
                // uses the APU off switch event.
                Assert.Equal(new[] { "EVENT TAXI_LIGHTS_SET 1", "EVENT BATTERY1_SET 0", "EVENT ANTI_ICE_SET_ENG1 1", "EVENT STARTER2_SET 0",
                    "EVENT APU_OFF_SWITCH 0", "EVENT ELECT_FUEL_PUMP1_SET 1" }, sim.Log("EVENT"));
            }
        }

        [Fact]
        public void FlapsIndexPicksTheDetentThatExistsElseFullFlaps()
        {
            using (var sim = new SimHarness("FLAPS NUM HANDLE POSITIONS=2"))
            {
                sim.Connect(HudBar);
                var hudBar = sim.Client.HudBar;
                // With two positions, index 0 is FLAPS_UP, 2 exists as FLAPS_2, and 3 does not, so
                // it falls back to FLAPS_DOWN.
                hudBar.FlapsHandleIndex = 0;
                hudBar.FlapsHandleIndex = 2;
                hudBar.FlapsHandleIndex = 3;
                Assert.Equal(new[] { "EVENT FLAPS_UP 0", "EVENT FLAPS_2 0", "EVENT FLAPS_DOWN 0" }, sim.Log("EVENT"));

                // no flap positions: nothing is sent
                sim.WaitFor(() => sim.SetState("FLAPS NUM HANDLE POSITIONS=0"), 2, HudBar);
                hudBar.FlapsHandleIndex = 1;
                // Length 3 means only the three earlier events; the set with no positions added
                // none.
                Assert.Equal(3, sim.Log("EVENT").Length);
            }
        }

        [Fact]
        public void FixedGearReadsDownAndIgnoresASet()
        {
            using (var sim = new SimHarness("IS GEAR RETRACTABLE=0", "GEAR POSITION:0=1"))
            {
                sim.Connect(HudBar);
                var hudBar = sim.Client.HudBar;
                // Fixed gear reads Down whatever GEAR POSITION says, and a set sends nothing.
                Assert.Equal(GearPosition.Down, hudBar.GearPos);
                hudBar.GearPos = GearPosition.Up;
                Assert.Empty(sim.Log("EVENT"));

                sim.WaitFor(() => sim.SetState("IS GEAR RETRACTABLE=1", "GEAR POSITION:0=1"), 2, HudBar);
                // With retractable gear the same GEAR POSITION:0=1 is expected to read Up.
                Assert.Equal(GearPosition.Up, hudBar.GearPos);
                hudBar.GearPos = GearPosition.Down;
                Assert.Equal(new[] { "EVENT GEAR_DOWN 0" }, sim.Log("EVENT"));
            }
        }

        [Fact]
        public void VarioRateIsTheTotalEnergyChangeBetweenSnapshots()
        {
            var vario = new Vario_Model();
            vario.UpdateModel(new HudBarPropsStruct { Altitude_ft = 1000, TAS_kt = 60, SimTime_zulu_sec = 100 });
            // The first snapshot has no earlier one to compare with, so the rate is 0.
            Assert.Equal(0f, vario.TE_Rate_mps);
            // 10 ft climb in 1 s at constant speed
            vario.UpdateModel(new HudBarPropsStruct { Altitude_ft = 1010, TAS_kt = 60, SimTime_zulu_sec = 101 });
            Assert.Equal(3.048f, vario.TE_Rate_mps, 3);
            // same height, faster: the speed gain counts as energy
            vario.UpdateModel(new HudBarPropsStruct { Altitude_ft = 1010, TAS_kt = 70, SimTime_zulu_sec = 103 });
            double v1 = 60 * 1852.0 / 3600, v2 = 70 * 1852.0 / 3600;
            // v1 ≈ 30.867 m/s and v2 ≈ 36.011 m/s, so the speed gain equals (1296.80 - 952.75) /
            // 19.613 ≈ 17.54 m of height, spread over the 2 s from 101 to 103, about 8.77 m/s.
            double rate2 = (v2 * v2 - v1 * v1) / (2 * 9.80665) / 2;
            Assert.Equal(rate2, vario.TE_Rate_mps, 3);
            // The expected average, (3.048 + 8.77) / 2 ≈ 5.91, takes only the two computed rates
            // and leaves out the first snapshot's 0.
            Assert.Equal((3.048 + rate2) / 2, vario.TE_RateAvg_mPs, 2);
        }

        [Fact]
        public void VarioTakesTheSimulatorValuesWhenTheGliderVarioIsOn()
        {
            using (var sim = new SimHarness("VARIOMETER SWITCH=1", "VARIOMETER TOTAL ENERGY=1.5", "VARIOMETER NETTO=0.5", "ZULU TIME=100"))
            {
                sim.Connect(HudBar);
                var hudBar = sim.Client.HudBar;
                Assert.Equal(1.5f, hudBar.VARIO_te_mps);
                // With the glider vario on, the average equals the one simulator value, 1.5.
                Assert.Equal(1.5f, hudBar.VARIO_Avg_te_mps);
                Assert.Equal(0.5f, hudBar.VARIO_netto_mps);

                sim.WaitFor(() => sim.SetState("VARIOMETER SWITCH=0", "VARIOMETER TOTAL ENERGY=1.5", "ZULU TIME=100"), 2, HudBar);
                // With the vario switched off, netto reads NaN and total energy reads 0, even
                // though the state still has TE at 1.5.
                Assert.Equal(float.NaN, hudBar.VARIO_netto_mps);
                Assert.Equal(0f, hudBar.VARIO_te_mps);
            }
        }
    }
}
