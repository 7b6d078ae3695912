/*
 * Declares the light-switch record that SimConnect fills and one shared data object that registers
 * the record's sim variables and builds a polling request for it. A host reaches the object
 * through Instance and calls SimClientRequest to get a request keyed by the name set in the
 * constructor. Registration goes through the overridden hook, which turns a registration failure
 * into false.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.FlightSimulator.SimConnect;
using FSimClientIF;

namespace SimConnectClient.Data
{
  /// <summary>
  /// Light switches. Field order is the layout SimConnect fills (Pack = 1).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  public struct LightsPropsStruct
  {
    /// <summary>
    /// Each switch arrives as an int in declaration order; its paired bool property treats any
    /// value above zero as on, so 0 or a negative value reads as off.
    /// </summary>
    [SimVarDef("STROBES AVAILABLE", "Bool")] int Strobes_avaliable_;
    public bool Strobes_avaliable => Strobes_avaliable_ > 0;
    [SimVarDef("LIGHT BEACON", "Bool")] int Beacon_on_;
    public bool Beacon_on => Beacon_on_ > 0;
    [SimVarDef("LIGHT NAV", "Bool")] int Nav_on_;
    public bool Nav_on => Nav_on_ > 0;
    [SimVarDef("LIGHT STROBE", "Bool")] int Strobe_on_;
    public bool Strobe_on => Strobe_on_ > 0;
    [SimVarDef("LIGHT TAXI", "Bool")] int Taxi_on_;
    public bool Taxi_on => Taxi_on_ > 0;
    [SimVarDef("LIGHT LANDING", "Bool")] int Landing_on_;
    public bool Landing_on => Landing_on_ > 0;
    [SimVarDef("LIGHT WING", "Bool")] int Wing_on_;
    public bool Wing_on => Wing_on_ > 0;
    [SimVarDef("LIGHT LOGO", "Bool")] int Logo_on_;
    public bool Logo_on => Logo_on_ > 0;
    [SimVarDef("LIGHT PANEL", "Bool")] int Panel_on_;
    public bool Panel_on => Panel_on_ > 0;
    [SimVarDef("LIGHT CABIN", "Bool")] int Cabin_on_;
    public bool Cabin_on => Cabin_on_ > 0;
    [SimVarDef("LIGHT PEDESTRAL", "Bool")] int Pedestral_on_;
    public bool Pedestral_on => Pedestral_on_ > 0;
  }

  internal sealed class LightsData : FSimClientDataStruct<LightsPropsStruct>
  {
    /// <summary>
    /// Lazy builds the single instance on first use of Instance, and the default Lazy mode
    /// constructs it only once under concurrent access.
    /// </summary>
    private static readonly Lazy<LightsData> lazy = new Lazy<LightsData>(() => new LightsData());
    public static LightsData Instance { get { return lazy.Value; } }

    public static FSimClientRequest SimClientRequest(int poll_x100ms = 10)
    {
      // poll_x100ms is passed through unchanged.
      return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
    }

    private LightsData()
    {
      m_dataName = "Lights@Prefab";
      SetLoggingOn();
    }

    protected override bool RegisterToSimConnect_Implemented(SimConnect simconnect, DEFINITION def)
    {
      try
      {
        RegisterSimVars(simconnect, def);
        return true;
      }
      catch (ApplicationException e)
      {
        // Only ApplicationException is caught; it is logged and false is returned, while any other
        // exception reaches the caller.
        Console.WriteLine("RegisterToSimConnect_Implemented - Exception\n" + e.Message);
      }
      return false;
    }
  }
}
