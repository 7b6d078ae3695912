using System;

namespace SimConnectClient.Data.LVarData
{
  /// <summary>
  /// Aircraft-specific L: variables that would override the simulator's values. The project
  /// defines none, so each member returns the simulator value it is handed.
  /// </summary>
  internal sealed class LVarClient
  {
    private static readonly Lazy<LVarClient> lazy = new Lazy<LVarClient>(() => new LVarClient());
    public static LVarClient Instance { get { return lazy.Value; } }

    public LVars LVars { get; } = new LVars();

    private LVarClient()
    {
    }
  }

  /// <summary>
  /// Each member takes the simulator's value and returns the value to show.
  /// </summary>
  internal sealed class LVars
  {
    public float Engine1_egt_degC(float simValue) => simValue;
    public float Engine2_egt_degC(float simValue) => simValue;
    public float Engine1_FuelFlow_lbPh(float simValue) => simValue;
    public float Engine2_FuelFlow_lbPh(float simValue) => simValue;
    public float Engine1_FuelFlow_kgPh(float simValue) => simValue;
    public float Engine2_FuelFlow_kgPh(float simValue) => simValue;
    public bool AltimeterSetting_std(bool simValue) => simValue;
    public bool Parkbrake_on(bool simValue) => simValue;
    public bool Spoilers_armed(bool simValue) => simValue;
    public bool Lights_Beacon(bool simValue) => simValue;
    public bool Lights_Nav(bool simValue) => simValue;
    public bool Lights_Strobe(bool simValue) => simValue;
    public bool Lights_Taxi(bool simValue) => simValue;
    public bool Lights_Landing(bool simValue) => simValue;
  }
}
