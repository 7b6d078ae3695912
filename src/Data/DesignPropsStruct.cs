using System.Runtime.InteropServices;

namespace SimConnectClient.Data
{
  /// <summary>
  /// The aircraft's design values, read by DesignData. Field order is the layout SimConnect fills
  /// (Pack = 1).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct DesignPropsStruct
  {
    [SimVarDef("DESIGN CRUISE ALT", "feet")] public float DesingCruiseAlt_ft;
    [SimVarDef("DESIGN SPEED CLIMB", "knots")] public float DesingSpeedClimb_kt;
    [SimVarDef("DESIGN SPEED MIN ROTATION", "knots")] public float DesingSpeedMinRotation_kt;
    [SimVarDef("DESIGN SPEED VC", "knots")] public float DesingSpeedVC_kt;
    [SimVarDef("DESIGN SPEED VS0", "knots")] public float DesingSpeedVS0_kt;
    [SimVarDef("DESIGN SPEED VS1", "knots")] public float DesingSpeedVS1_kt;
    [SimVarDef("DESIGN TAKEOFF SPEED", "knots")] public float DesingSpeedTakeoff_kt;
  }
}
