/*
 * Builds simulator command requests for the radio stack: standby frequency setters for COM1 to
 * COM3 and NAV1 to NAV2, and swap, whole-step and fractional-step commands for those radios plus
 * ADF1. Each method maps its argument to a fixed event name and passes it to
 * FSimClientRequest.CommandRequest with the mouse-click trigger. Nothing is stored between calls,
 * so the methods can be called in any order. Frequency setters pass their integer through
 * CtrlHelp.FSCmdPara. A CmdMode that a method does not handle gives a default-constructed
 * FSimClientRequest rather than an exception.
 */
using FSimIF;
using FSimClientIF;

namespace SimConnectClient.Ctrl
{
    /// <summary>
    /// Has no fields, so every member is a static factory and nothing depends on an instance.
    /// </summary>
    internal class ComNavCtrl
    {
        // COM1
        public static FSimClientRequest Com1set_stdby_Hz(int hz)
        {
            // The hertz value goes through FSCmdPara, which leaves a non-negative value unchanged
            // (118000000 stays 118000000) and turns a negative one into its 32-bit pattern, so the
            // parameter is always unsigned. This setter and the four COM1 step events use
            // unnumbered names; only swap uses the numbered COM1_RADIO_SWAP. Renaming any of them
            // sends a different event.
            return FSimClientRequest.CommandRequest(
               "COM_STBY_RADIO_SET_HZ",
               CmdTriggerMode.CmdTrigger_MouseClick,
               CtrlHelp.FSCmdPara (hz));
        }

        /// <summary>
        /// Tests the mode against five cases in turn and returns on the first match. The WHOLE and
        /// FRACT modes select the events for the whole and fractional parts of the frequency. For
        /// example, CmdMode_FRACTINC gives COM_RADIO_FRACT_INC.
        /// </summary>
        public static FSimClientRequest Com1Set(CmdMode mode)
        {
            if (mode == CmdMode.CmdMode_SWAP)
                return FSimClientRequest.CommandRequest(
                    "COM1_RADIO_SWAP",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            
            if(mode == CmdMode.CmdMode_WHOLEINC)
                return FSimClientRequest.CommandRequest(
                    "COM_RADIO_WHOLE_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTINC)
                return FSimClientRequest.CommandRequest(
                    "COM_RADIO_FRACT_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEDEC)
                return FSimClientRequest.CommandRequest(
                    "COM_RADIO_WHOLE_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTDEC)
                return FSimClientRequest.CommandRequest(
                    "COM_RADIO_FRACT_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            // Any other mode, such as CmdMode_ON, ends here and returns a default request, so the
            // caller gets no error for an unsupported mode.
            return new FSimClientRequest();

        }

        //COM2
        public static FSimClientRequest Com2set_stdby_Hz(int hz)
        {                                       
            // Uses the same FSCmdPara conversion as the COM1 setter; only the event name differs.
            return FSimClientRequest.CommandRequest(
               "COM2_STBY_RADIO_SET_HZ",
               CmdTriggerMode.CmdTrigger_MouseClick,
               CtrlHelp.FSCmdPara(hz));
        }

        /// <summary>
        /// Uses the same five-way dispatch as Com1Set, but every event name carries COM2. For
        /// example, CmdMode_WHOLEDEC gives COM2_RADIO_WHOLE_DEC.
        /// </summary>
        public static FSimClientRequest Com2Set(CmdMode mode)
        {
            if (mode == CmdMode.CmdMode_SWAP)
                return FSimClientRequest.CommandRequest(
                    "COM2_RADIO_SWAP",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEINC)
                return FSimClientRequest.CommandRequest(
                    "COM2_RADIO_WHOLE_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTINC)
                return FSimClientRequest.CommandRequest(
                    "COM2_RADIO_FRACT_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEDEC)
                return FSimClientRequest.CommandRequest(
                    "COM2_RADIO_WHOLE_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTDEC)
                return FSimClientRequest.CommandRequest(
                    "COM2_RADIO_FRACT_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            // An unmatched mode gives a default request here as well.
            return new FSimClientRequest(); 
        }

        //COM3
        public static FSimClientRequest Com3set_stdby_Hz(int hz)
        {
            // The COM3 counterpart of the COM2 setter. A negative hz reaches the request as its
            // unsigned bit pattern, for example -1 as 4294967295.
            return FSimClientRequest.CommandRequest(
               "COM3_STBY_RADIO_SET_HZ",
               CmdTriggerMode.CmdTrigger_MouseClick,
               CtrlHelp.FSCmdPara(hz));
        }

        /// <summary>
        /// Follows the COM2 pattern with COM3 in each name. For example, CmdMode_SWAP gives
        /// COM3_RADIO_SWAP.
        /// </summary>
        public static FSimClientRequest Com3Set(CmdMode mode)
        {
            if (mode == CmdMode.CmdMode_SWAP)
                return FSimClientRequest.CommandRequest(
                    "COM3_RADIO_SWAP",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEINC)
                return FSimClientRequest.CommandRequest(
                    "COM3_RADIO_WHOLE_INC",  
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTINC)
                return FSimClientRequest.CommandRequest(
                    "COM3_RADIO_FRACT_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEDEC)
                return FSimClientRequest.CommandRequest(
                    "COM3_RADIO_WHOLE_DEC", 
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTDEC)
                return FSimClientRequest.CommandRequest(
                    "COM3_RADIO_FRACT_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            return new FSimClientRequest();
        }

        // NAV1
        public static FSimClientRequest Nav1set_stdby_Hz(int hz)
        {
            // The NAV event name has no RADIO part, unlike the COM setters: it is
            // NAV1_STBY_SET_HZ, not NAV1_RADIO_..._HZ. The value goes through FSCmdPara as above.
            return FSimClientRequest.CommandRequest(
               "NAV1_STBY_SET_HZ",
               CmdTriggerMode.CmdTrigger_MouseClick,
                CtrlHelp.FSCmdPara(hz));
        }

        /// <summary>
        /// The NAV1 step and swap events do include RADIO, for example NAV1_RADIO_FRACT_INC for
        /// CmdMode_FRACTINC. Any mode outside the five cases returns a default request.
        /// </summary>
        public static FSimClientRequest Nav1Set(CmdMode mode)
        {
            if (mode == CmdMode.CmdMode_SWAP)
                return FSimClientRequest.CommandRequest(
                    "NAV1_RADIO_SWAP",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEINC)
                return FSimClientRequest.CommandRequest(
                    "NAV1_RADIO_WHOLE_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTINC)
                return FSimClientRequest.CommandRequest(
                    "NAV1_RADIO_FRACT_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEDEC)
                return FSimClientRequest.CommandRequest(
                    "NAV1_RADIO_WHOLE_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTDEC)
                return FSimClientRequest.CommandRequest(
                    "NAV1_RADIO_FRACT_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            return new FSimClientRequest();
        }

        // NAV2 
        public static FSimClientRequest Nav2set_stdby_Hz(int hz)
        {
            // The NAV2 counterpart of Nav1set_stdby_Hz, built the same way with NAV2 in the event
            // name.
            return FSimClientRequest.CommandRequest(
               "NAV2_STBY_SET_HZ",
               CmdTriggerMode.CmdTrigger_MouseClick,
                CtrlHelp.FSCmdPara(hz));
        }

        /// <summary>
        /// Mirrors Nav1Set with NAV2 in each name. For example, CmdMode_WHOLEINC gives
        /// NAV2_RADIO_WHOLE_INC.
        /// </summary>
        public static FSimClientRequest Nav2Set(CmdMode mode)
        {
            if (mode == CmdMode.CmdMode_SWAP)
                return FSimClientRequest.CommandRequest(
                    "NAV2_RADIO_SWAP",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEINC)
                return FSimClientRequest.CommandRequest(
                    "NAV2_RADIO_WHOLE_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTINC)
                return FSimClientRequest.CommandRequest(
                    "NAV2_RADIO_FRACT_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEDEC)
                return FSimClientRequest.CommandRequest(
                    "NAV2_RADIO_WHOLE_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTDEC)
                return FSimClientRequest.CommandRequest(
                    "NAV2_RADIO_FRACT_DEC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            return new FSimClientRequest();
        }

        //ADF1
        public static FSimClientRequest Adf1Set(CmdMode mode)
        {
            // ADF1 has no standby setter here, and its names follow a different scheme. Swap uses
            // ADF1_RADIO_SWAP, the whole steps use ADF1_WHOLE_INC and ADF1_WHOLE_DEC without
            // RADIO, and the fractional modes map to tenths events.
            if (mode == CmdMode.CmdMode_SWAP)
                return FSimClientRequest.CommandRequest(
                    "ADF1_RADIO_SWAP", 
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEINC)
                return FSimClientRequest.CommandRequest(
                    "ADF1_WHOLE_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            // CmdMode_FRACTINC maps to the tenths event rather than a FRACT event, so each
            // fractional step here targets the tenths digit.
            if (mode == CmdMode.CmdMode_FRACTINC)
                return FSimClientRequest.CommandRequest(
                    "ADF1_RADIO_TENTHS_INC",
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_WHOLEDEC)
                return FSimClientRequest.CommandRequest(
                    "ADF1_WHOLE_DEC", 
                    CmdTriggerMode.CmdTrigger_MouseClick);

            if (mode == CmdMode.CmdMode_FRACTDEC)
                return FSimClientRequest.CommandRequest(
                    "ADF1_RADIO_TENTHS_DEC", 
                    CmdTriggerMode.CmdTrigger_MouseClick);

            // Modes other than the five listed, such as CmdMode_TOGGLE, return a default request.
            return new FSimClientRequest();
        }

        // ANTENNA
        public static FSimClientRequest ACTION
        {
            get 
            {  
                return FSimClientRequest.CommandRequest(
                    "",
                    CmdTriggerMode.CmdTrigger_MouseClick);
            }
        }

    }
}
