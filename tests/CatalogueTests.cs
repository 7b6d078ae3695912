using FSimClientIF;
using SimConnectClient.Ctrl;
using Xunit;

namespace SimConnectClient.Tests
{
    /// <summary>
    /// Checks the event names the catalogue builds, with no simulator: the engine number is dropped
    /// for all engines and an out-of-range slot gives an empty name.
    /// </summary>
    public class CatalogueTests
    {
        [Fact]
        public void EngineEventsDropTheNumberForAllEngines()
        {
            Assert.Equal("THROTTLE_FULL", EngineCtrl.Throttle(EngineNum.EngAll, EngineCtrl.ThrottleAction.Full).FSimItemID);
            Assert.Equal("THROTTLE2_FULL", EngineCtrl.Throttle(EngineNum.Engine2, EngineCtrl.ThrottleAction.Full).FSimItemID);
            Assert.Equal("ANTI_ICE_TOGGLE", EngineCtrl.AntiIce_toggle(EngineNum.EngAll).FSimItemID);
            // For engine 1 the anti-ice name takes an _ENG1 suffix, while the throttle puts its
            // number before _FULL.
            Assert.Equal("ANTI_ICE_TOGGLE_ENG1", EngineCtrl.AntiIce_toggle(EngineNum.ENGINE_1).FSimItemID);
        }

        [Fact]
        public void CameraViewSelectOnlyForSlotsZeroToNine()
        {
            Assert.Equal("VIEW_CAMERA_SELECT_3", CameraCtrl.CameraView_select(3).FSimItemID);
            // Slot 10 gives an empty ID rather than an exception.
            Assert.Equal("", CameraCtrl.CameraView_select(10).FSimItemID);
        }

        [Fact]
        public void SoftkeysOnlyForOneToTwelve()
        {
            Assert.Equal("G1000_PFD_SOFTKEY7", G1000Ctrl.PFD_SOFTKEY(7).FSimItemID);
            Assert.Equal("", G1000Ctrl.PFD_SOFTKEY(13).FSimItemID);
        }
    }
}
