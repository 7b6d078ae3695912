using System;

namespace SimConnectClient.Ctrl 
{
    class CtrlHelp
    {
        // workaround to avoid int (optin = 0) error in signals for NG_SendNamedVariable
        public static UInt32 FSCmdPara(int para)
        {
            // The sum is computed as long, so it cannot overflow. A negative value gives its 32-bit
            // pattern: -1 gives 4294967295 (0xFFFFFFFF), and 5 stays 5.
            return para < 0 ? (UInt32)(UInt32.MaxValue + para + 1) & 0xffffffff : (UInt32)para;
        }

        public static UInt32 FSCmdPara(Int16 para)
        {
            // Int16 is widened and then handled by the int overload.
            return FSCmdPara((Int32)para);
        }
    }
}
