/*
 * Builds per-engine fuel system requests. Each event name embeds the engine's numeric value. The
 * parameter carries the requested switch state, tank or on/off flag as an unsigned number.
 */
using FSimIF;
using FSimClientIF;

namespace SimConnectClient.Ctrl
{
    class FuelCtrl
    {
        public static FSimClientRequest FuelPump(EngineNum num, SwitchState mode)
        {
            return FSimClientRequest.CommandRequest(
                string.Format("ELECT_FUEL_PUMP{0,1:0}_SET", (int)num), 
                CmdTriggerMode.CmdTrigger_MouseClick,
                (uint)mode);
        }

        public static FSimClientRequest FuelSelector(EngineNum num, FuelTank tank)
        {
            // EngGlobal selects the unnumbered FUEL_SELECTOR_SET. Any other engine puts its number
            // in the middle, so 2 gives FUEL_SELECTOR_2_SET.
            if (num == EngineNum.EngGlobal)
                return FSimClientRequest.CommandRequest(
                    "FUEL_SELECTOR_SET",
                    CmdTriggerMode.CmdTrigger_MouseClick,
                    (uint)tank);

            return FSimClientRequest.CommandRequest(
                string.Format("FUEL_SELECTOR_{0,1:0}_SET", (int)num),
                CmdTriggerMode.CmdTrigger_MouseClick, 
                (uint)tank);
        }

        public static FSimClientRequest FuelValve(EngineNum num, bool state)
        {
            // true is sent as 1 and false as 0.
            return FSimClientRequest.CommandRequest(
                string.Format("SET_FUEL_VALVE_ENG{0,1:0}", (int)num), 
                CmdTriggerMode.CmdTrigger_MouseClick,
                (uint)(state ? 1 : 0));
        }

    }
}
