using System;

namespace FSimClientIF
{
    /// <summary>
    /// Engine numbers; the spellings of one engine are one value. EngAll and EngGlobal stand for
    /// all engines (the catalogues then drop the engine number).
    /// </summary>
    public enum EngineNum
    {
        EngAll = 0, EngGlobal = EngAll,
        Engine1 = 1, Engine_1 = 1, ENGINE1 = 1, ENGINE_1 = 1, Num1 = 1,
        Engine2 = 2, Engine_2 = 2, ENGINE2 = 2, ENGINE_2 = 2, Num2 = 2,
        Engine3 = 3, Engine_3 = 3, ENGINE3 = 3, ENGINE_3 = 3, Num3 = 3,
        Engine4 = 4, Engine_4 = 4, ENGINE4 = 4, ENGINE_4 = 4, Num4 = 4,
    }

    /// <summary>
    /// Command modes for the catalogues; On, Enable and CmdMode_ON are one value, and so are the
    /// Off and Toggle spellings.
    /// </summary>
    public enum CmdMode
    {
        On = 1, Enable = On, CmdMode_ON = On,
        Off = 2, Disable = Off, CmdMode_OFF = Off,
        Toggle = 3, CmdMode_TOGGLE = Toggle,
        Up, Down, Flap1, Flap2, Flap3, Flap4,
        CmdMode_SWAP, CmdMode_WHOLEINC, CmdMode_WHOLEDEC, CmdMode_FRACTINC, CmdMode_FRACTDEC,
        CmdMode_CAMERA_NEXT, CmdMode_CAMERA_PREVIOUS, CmdMode_CAMERA_COCKPIT_FORWARD, CmdMode_CAMERA_FORWARD,
        CmdMode_CAMERA_PANNER_LEFT, CmdMode_CAMERA_PANNER_RIGHT, CmdMode_CAMERA_REAR, CmdMode_CAMERA_RESET,
        CmdMode_CHASE_CAMERA_NEXT, CmdMode_CHASE_CAMERA_PREVIOUS, CmdMode_CHASE_CAMERA_TOGGLE,
        CmdMode_CHASE_CAMERA_DISTANCE_ADD, CmdMode_CHASE_CAMERA_DISTANCE_SUB,
        CmdButtonDown, CmdAxis2Plus1, CmdAxis2Minus1,
    }

    /// <summary>
    /// Switch positions as the simulator numbers them for TURB ENG IGNITION SWITCH EX1 (1 is Auto).
    /// </summary>
    public enum SwitchState { OFF = 0, ON = 2 }

    /// <summary>
    /// Fuel tanks by the simulator's FUEL TANK SELECTOR numbers.
    /// </summary>
    public enum FuelTank
    {
        LEFT = 2, RIGHT = 3, LEFTAUX = 4, RIGHTAUX = 5, CENTER1 = 6, CENTER2 = 7, CENTER3 = 8,
        RIGHTTIP = 11, LEFTTIP = 12, LEFTMAIN = 19, RIGHTMAIN = 20,
    }

    /// <summary>
    /// The simulator's ENGINE TYPE value.
    /// </summary>
    public enum EngineType { }

    /// <summary>
    /// Navigation sources; VOR_1 is NAV1 and VOR_2 is NAV2.
    /// </summary>
    public enum NavSource { GPS = 1, NAV1, VOR_1 = NAV1, NAV2, VOR_2 = NAV2, TAC, TAC2 }

    /// <summary>
    /// The simulator's GEAR POSITION value (0 is unknown).
    /// </summary>
    public enum GearPosition { Up = 1, Down = 2 }

    /// <summary>
    /// The simulator's COM SPACING MODE value.
    /// </summary>
    public enum COM_FreqSpacing { }

    /// <summary>
    /// The simulator's COM STATUS value.
    /// </summary>
    public enum ComStatus { }

    /// <summary>
    /// The simulator's TRANSPONDER STATE value.
    /// </summary>
    public enum TransponderStatus { Off = 0, Standby = 1, Test = 2, On = 3, Alt = 4, Ground = 5 }

    /// <summary>
    /// Tells which data set or value has arrived: the request's item name.
    /// </summary>
    public class ClientDataArrivedEventArgs : EventArgs
    {
        public string DataRefName { get; private set; }

        public ClientDataArrivedEventArgs(string dataRefName)
        {
            DataRefName = dataRefName;
        }
    }
}

namespace FSimClientIF.Models
{
    public enum CameraViewType { Default = 0, Pilot, Instrument, QuickView, QuickViewExternal, OtherView }

    /// <summary>
    /// The simulator's SMART CAMERA LIST value.
    /// </summary>
    public enum CameraTargetType { }
}
