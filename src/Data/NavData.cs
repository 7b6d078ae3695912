using System.Runtime.InteropServices;
using System;
using Microsoft.FlightSimulator.SimConnect;
using FSimClientIF;

namespace SimConnectClient.Data
{
  /// <summary>
  /// Field order and types must match the order SimVarDef attributes are registered with
  /// SimConnect. Pack = 1 means no padding, so each int or float is 4 bytes and each ByValTStr is
  /// exactly its SizeConst bytes. Inserting, removing or reordering a field shifts every later
  /// value.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct NavPropsStruct
  {
    /// <summary>
    /// Bool simvars arrive as 4-byte ints and stay private. Callers read them through the bool
    /// properties below, which treat any value above zero as true.
    /// </summary>
    [SimVarDef("OUTER MARKER", "Bool")] int OuterMarker_over_;     // outer marker positionned along localizer (NAV1)
    [SimVarDef("MIDDLE MARKER", "Bool")] int MidMarker_over_;      // middle marker positioned along localizer (NAV1)
    [SimVarDef("INNER MARKER", "Bool")] int InnerMarker_over_;      // inner marker positioned along localizer (NAV1)
    [SimVarDef("MAGNETIC COMPASS", "degree")] public float CompassMag_deg;        // magnetic compass ind [0,360°]
    [SimVarDef("PLANE HEADING DEGREES TRUE", "degree")] public float HDG_true_deg; // heading true [0,360°]
    [SimVarDef("PLANE HEADING DEGREES MAGNETIC", "degree")] public float HDG_mag_degm; // heading magnetic [0,360°]
    [SimVarDef("RADIO HEIGHT", "feet")] public float RadioHeight_ft;             // height above terrain ft
    //NAV
    [SimVarDef("NAV AVAILABLE:1", "Bool")] int Nav1_available_;       // true if NAV1 receiver is available
    /// <summary>
    /// Declared Int32 because SimConnect writes a 4-byte integer here. Changing it to float would
    /// change how these bytes are read and break the mapping.
    /// </summary>
    [SimVarDef("NAV ACTIVE FREQUENCY:1", "Hz")] public Int32 Nav1_FreqActive_hz;   // frequency of NAV1 in Hz = BCD16 2*4 digits, 
    [SimVarDef("NAV STANDBY FREQUENCY:1", "Hz")] public Int32 Nav1_FreqStandby_hz; // frequency of NAV1 standby in Hz
    [SimVarDef("NAV HAS NAV:1", "Bool")] int Nav1_hasSignal_;         // true if NAV1 has VOR/ILS signal
    /// <summary>
    /// SizeConst fixes this string's slot in the layout at 8 bytes. A longer ident is cut off, not
    /// allowed to move the fields after it.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV IDENT:1", null)] public string Nav1_Ident;                   // NAV1 station ident
    /// <summary>
    /// The name slot is 32 bytes. Changing SizeConst moves every field declared after it.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    [SimVarDef("NAV NAME:1", null)] public string Nav1_Name;                    // NAV1 station name
    [SimVarDef("NAV HAS TACAN:1", "Bool")] int Nav1_hasTacan_;        // true if NAV1 has Tacan
    [SimVarDef("NAV BACK COURSE FLAGS:1", "flags")] int Nav1_BackCourse_flag_; // BACK COURSE FLAGS
    [SimVarDef("NAV OBS:1", "degree")] public float Nav1_OBS_degm;        // NAV1 selected course, magnetic
    [SimVarDef("NAV VOR DISTANCE:1", "nautical miles")] public float Nav1_VorDist_nm;       // NAV1 VOR distance to station [nm]
    [SimVarDef("NAV RADIAL:1", "degree")] public float Nav1_Radial_degm;          // NAV1 VOR magnetic radial [0,360°]
    [SimVarDef("NAV RADIAL ERROR:1", "degree")] public float Nav1_RadialError_deg; // NAV1 angular difference between radial and OBS [-180,180°]
    [SimVarDef("NAV RELATIVE BEARING TO STATION:1", "degree")] public float Nav1_BRGrel_deg; // NAV1 VOR relative bearing [-180,180°]
    /// <summary>
    /// The raw needle value is kept as an integer here. The matching _prct property scales it to a
    /// fraction by dividing by 127.
    /// </summary>
    [SimVarDef("NAV CDI:1", "number")] public Int32 Nav1_CDI_dots;          // NAV1 needle displacement [0 - 127] for [-10 dots, + 10 dots]
    [SimVarDef("NAV TOFROM:1", "Enum")] public Int32 Nav1_fromTo_flag;          // NAV1 vor TO/FROM flag = 0 (OFF), 1 (TO), 2 (FROM)
    [SimVarDef("NAV HAS DME:1", "Bool")] int Nav1_hasDme_;            // true if NAV1 has DME 
    [SimVarDef("NAV DME:1", "nautical miles")] public float Nav1_DmeDist_nm;         // NAV1 DME slant distance to station [nm]
    [SimVarDef("NAV DMESPEED:1", "knots")] public float Nav1_DmeSpeed_kn;         // NAV1 speed from DME [kn]
    [SimVarDef("NAV HAS LOCALIZER:1", "Bool")] int Nav1_isLocalizer_;  // true if NAV1 receiver has localizer
    [SimVarDef("NAV LOCALIZER:1", "degree")] public float Nav1_LOC_heading_deg;   // NAV1 localizer true heading [0,360°]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV LOC AIRPORT IDENT:1", null)] public string Nav1_LocAptIdent;         // NAV1 localizer airport
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV LOC RUNWAY NUMBER:1", null)] public string Nav1_LocRwyNumber;        // NAV1 localizer runway number
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV LOC RUNWAY DESIGNATOR:1", null)] public string Nav1_LocRwyDesignator;      // NAV1 localizer runway designator (ex. "R" after 26)
    [SimVarDef("NAV HAS GLIDE SLOPE:1", "Bool")] int Nav1_hasGS_;     // true if NAV1 receiver has glide slope
    [SimVarDef("NAV GS FLAG:1", "Bool")] int Nav1_GS_flag_;            // NAV1 GS acquisition flag = 0 (none), 1 (valid)
    [SimVarDef("NAV GLIDE SLOPE:1", "number")] public float Nav1_GlideSlope_grad; // NAV1 glide slope true grade units = slope > 0 : climb, slope < 0 : descent 
    [SimVarDef("NAV RAW GLIDE SLOPE:1", "degree")] public float Nav1_GlideSlopeAngle_deg; // NAV1 glide slope angle [-90,90°]
    [SimVarDef("NAV GLIDE SLOPE ERROR:1", "degree")] public float Nav1_GlideSlopeError_deg; // NAV1 glide slope error [-180,180°]
    /// <summary>
    /// The glide slope range uses 119 as its full-scale value, not 127. The _prct property divides
    /// by 119 to match.
    /// </summary>
    [SimVarDef("NAV GSI:1", "number")] public Int32 Nav1_GSI_dots;             // NAV1 glide slope indication [0 - 119] for [-8 dots, + 8 dots]
    /// <summary>
    /// The station code bits are decoded by the Nav1_code_* properties. Bit 0x80 separates LOC from
    /// VOR, so exactly one of those two properties is true.
    /// </summary>
    [SimVarDef("NAV CODES:1", "flags")] int Nav1_Codes_flags_;           // NAV1 tuned station codes (Voice,TACAN,DME,GSdme,NoCrs,GS)
    [SimVarDef("NAV AVAILABLE:2", "Bool")] int Nav2_available_;       // true if NAV2 receiver is available
    [SimVarDef("NAV ACTIVE FREQUENCY:2", "Hz")] public Int32 Nav2_FreqActive_hz;   // frequency of NAV2 in Hz = BCD16 2*4 digits, 
    [SimVarDef("NAV STANDBY FREQUENCY:2", "Hz")] public Int32 Nav2_FreqStandby_hz; // frequency of NAV2 standby in Hz
    [SimVarDef("NAV HAS NAV:2", "Bool")] int Nav2_hasSignal_;         // true if NAV2 has VOR/ILS signal
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV IDENT:2", null)] public string Nav2_Ident;                   // NAV2 station ident
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    [SimVarDef("NAV NAME:2", null)] public string Nav2_Name;                    // NAV2 station name
    [SimVarDef("NAV HAS TACAN:2", "Bool")] int Nav2_hasTacan_;        // true if NAV2 has Tacan
    [SimVarDef("NAV BACK COURSE FLAGS:2", "flags")] int Nav2_BackCourse_flag_; // BACK COURSE FLAGS
    [SimVarDef("NAV OBS:2", "degree")] public float Nav2_OBS_degm;        // NAV2 selected course, magnetic
    [SimVarDef("NAV VOR DISTANCE:2", "nautical miles")] public float Nav2_VorDist_nm;       // NAV2 VOR distance to station [nm]
    [SimVarDef("NAV RADIAL:2", "degree")] public float Nav2_Radial_degm;          // NAV2 VOR magnetic radial [0,360°]
    [SimVarDef("NAV RADIAL ERROR:2", "degree")] public float Nav2_RadialError_deg; // NAV2 angular difference between radial and OBS [-180,180°]
    [SimVarDef("NAV RELATIVE BEARING TO STATION:2", "degree")] public float Nav2_BRGrel_deg; // NAV2 VOR relative bearing [-180,180°]
    [SimVarDef("NAV CDI:2", "number")] public Int32 Nav2_CDI_dots;          // NAV2 needle displacement [0 - 127] for [-10 dots, + 10 dots]
    [SimVarDef("NAV TOFROM:2", "Enum")] public Int32 Nav2_fromTo_flag;          // NAV2 vor TO/FROM flag = 0 (OFF), 1 (TO), 2 (FROM)
    [SimVarDef("NAV HAS DME:2", "Bool")] int Nav2_hasDme_;            // true if NAV2 has DME 
    [SimVarDef("NAV DME:2", "nautical miles")] public float Nav2_DmeDist_nm;         // NAV2 DME slant distance to station [nm]
    [SimVarDef("NAV DMESPEED:2", "knots")] public float Nav2_DmeSpeed_kn;         // NAV2 speed from DME [kn]
    [SimVarDef("NAV HAS LOCALIZER:2", "Bool")] int Nav2_isLocalizer_;  // true if NAV2 receiver has localizer
    [SimVarDef("NAV LOCALIZER:2", "degree")] public float Nav2_LOC_heading_deg;   // NAV2 localizer true heading [0,360°]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV LOC AIRPORT IDENT:2", null)] public string Nav2_LocAptIdent;         // NAV2 localizer airport
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV LOC RUNWAY NUMBER:2", null)] public string Nav2_LocRwyNumber;        // NAV2 localizer runway number
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("NAV LOC RUNWAY DESIGNATOR:2", null)] public string Nav2_LocRwyDesignator;      // NAV2 localizer runway designator (ex. "R" after 26)
    [SimVarDef("NAV HAS GLIDE SLOPE:2", "Bool")] int Nav2_hasGS_;     // true if NAV2 receiver has glide slope
    [SimVarDef("NAV GS FLAG:2", "Bool")] int Nav2_GS_flag_;            // NAV2 GS acquisition flag = 0 (none), 1 (valid)
    [SimVarDef("NAV GLIDE SLOPE:2", "number")] public float Nav2_GlideSlope_grad; // NAV2 glide slope true grade units = slope > 0 : climb, slope < 0 : descent 
    [SimVarDef("NAV RAW GLIDE SLOPE:2", "degree")] public float Nav2_GlideSlopeAngle_deg; // NAV2 glide slope angle [-90,90°]
    [SimVarDef("NAV GLIDE SLOPE ERROR:2", "degree")] public float Nav2_GlideSlopeError_deg; // NAV2 glide slope error [-180,180°]
    [SimVarDef("NAV GSI:2", "number")] public Int32 Nav2_GSI_dots;             // NAV2 glide slope indication [0 - 119] for [-8 dots, + 8 dots]
    [SimVarDef("NAV CODES:2", "flags")] int Nav2_Codes_flags_;           // NAV2 tuned station codes (Voice,TACAN,DME,GSdme,NoCrs,GS)
    //HSI
    [SimVarDef("HSI CDI NEEDLE VALID", "Bool")] int Hsi_CDI_valid_;       // need valid flag for resetting CDI NAV needle
    [SimVarDef("HSI CDI NEEDLE", "number")] public int Hsi_CDI_dots;              // position of CDI NAV needle  [0, 127] for [-10, 10dots]
    [SimVarDef("HSI GSI NEEDLE VALID", "Bool")] int Hsi_GSI_valid_;       // need valid flag for resetting GSI GS needle
    [SimVarDef("HSI GSI NEEDLE", "number")] public int Hsi_GSI_dots;              // position  of GSI GS needle  [0,119] for [-8, 8dots]
    /// <summary>
    /// Uses the same 0/1/2 encoding as the NAV TO/FROM flags. The Hsi_fromTo_* properties compare
    /// against those values.
    /// </summary>
    [SimVarDef("HSI TF FLAGS", "Enum")] public Int32 Hsi_fromTo_flag;         // NAV1 vor TO/FROM flag = 0 (OFF), 1 (TO), 2 (FROM)
    [SimVarDef("HSI BEARING VALID", "Bool")] int Hsi_BRG_valid_;          // need valid flag to reset BRG pointer
    [SimVarDef("HSI BEARING", "degree")] public float HsiBRG_degm;              // magnetic heading of BRG pointer
    [SimVarDef("HSI HAS LOCALIZER", "Bool")] int Hsi_isLocalizer_;        // true if NAV1 receiver has localizer
    [SimVarDef("HSI SPEED", "knots")] public float HsiSpeed_kts;              // Speed for NAV kn
    [SimVarDef("HSI DISTANCE", "nautical miles")] public float HsiDist_nm;               // Distance of VOR to station nm
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("HSI STATION IDENT", null)] public string HSI_Ident;                 // station ident
    //ADF
    [SimVarDef("ADF CARD", "degree")] public UInt32 Adf_Compass_degm; // magnetic compass heading of ADF display of compass card, 1/§°
    [SimVarDef("ADF AVAILABLE:1", "Bool")] int Adf1_available_;        // true if ADF1 receiver is available
    [SimVarDef("ADF ACTIVE FREQUENCY:1", "Hz")] public Int32 Adf1_FreqActive_hz;    // frequency of ADF1 in Hz = BCD16 3*4 digits, 
    [SimVarDef("ADF STANDBY FREQUENCY:1", "Hz")] public Int32 Adf1_FreqStdby_hz;    // frequency of ADF1 standby in Hz
    [SimVarDef("ADF SIGNAL:1", "number")] public float Adf1_Signal_num;   // ADF1 signal value
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("ADF IDENT:1", null)] public string Adf1_Ident;                 // ADF1 station ident
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    [SimVarDef("ADF NAME:1", null)] public string Adf1_Name;                  // ADF1 station name
    [SimVarDef("ADF RADIAL:1", "degree")] public float Adf1_Radial_deg;         // ADF1 magnetic radial to station (±180°)
    [SimVarDef("ADF RADIAL MAG:1", "degree")] public float Adf1_Radial_degm;    // ADF1 true radial to station (0-360°)
    [SimVarDef("ADF AVAILABLE:2", "Bool")] int Adf2_available_;        // true if ADF2 receiver is available
    [SimVarDef("ADF ACTIVE FREQUENCY:2", "Hz")] public Int32 Adf2_FreqActive_hz;    // frequency of ADF2 in Hz = BCD16 3*4 digits, 
    [SimVarDef("ADF STANDBY FREQUENCY:2", "Hz")] public Int32 Adf2_FreqStdby_hz;    // frequency of ADF2 standby in Hz
    [SimVarDef("ADF SIGNAL:2", "number")] public float Adf2_Signal_num;   // ADF2 signal value
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("ADF IDENT:2", null)] public string Adf2_Ident;                 // ADF2 station ident
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    [SimVarDef("ADF NAME:2", null)] public string Adf2_Name;                  // ADF2 station name
    [SimVarDef("ADF RADIAL:2", "degree")] public float Adf2_Radial_deg;         // ADF2 magnetic radial to station (±180°)
    [SimVarDef("ADF RADIAL MAG:2", "degree")] public float Adf2_Radial_degm;    // ADF2 true radial to station (0-360°)
    //DME
    [SimVarDef("SELECTED DME", "number")] public int Dme_selected_num;            // Selected DME
    /// <summary>
    /// Nav1_source_gps is checked before every other source in both CDI_Source and Nav_Source, so
    /// GPS wins whenever it is set.
    /// </summary>
    [SimVarDef("GPS DRIVES NAV1", "Bool")] int Nav1_source_gps_;      // set type of nav source
    [SimVarDef("TACAN DRIVES NAV1", "Bool")] int Nav1_source_tacan_;  // set type of nav source
    /// <summary>
    /// Read as a number, not a Bool. AP_NavSelected maps only the value 2 to NAV2, and every other
    /// value, including 0, to NAV1.
    /// </summary>
    [SimVarDef("AUTOPILOT NAV SELECTED", "number")] int AP_NavSelected_;        // true if AP uses NAV1 as navsource, else NAV2
    //TACAN1
    [SimVarDef("TACAN AVAILABLE:1", "Bool")] int Tac1_available_;        // TACAN1 receiver is available
    [SimVarDef("TACAN ACTIVE MODE:1", "Bool")] int Tac1_Active_on_;            // true if TACAN1 Modes A&C
    /// <summary>
    /// Held as raw Int32 with no decoding in this struct.
    /// </summary>
    [SimVarDef("TACAN ACTIVE CHANNEL:1", "number")] public Int32 Tac1_Active_channel; // BCD16 number ex. 3[4 455] (X or Y used automatically)
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("TACAN STATION IDENT:1", null)] public string Tac1_Ident;             // active tacan station ident
    [SimVarDef("TACAN STANDBY MODE:1", "Bool")] int Tac1_Stdby_on_;            // true if TACAN1 stdby Modes A&C
    [SimVarDef("TACAN STANDBY CHANNEL:1", "number")] public Int32 Tac1_Stdby_channel; // BCD16 number ex. 3[4 455] (X or Y used automatically)
    [SimVarDef("TACAN STATION DISTANCE:1", "nautical miles")] public float Tac1_StationDistance_nm; // DME to station
    [SimVarDef("TACAN OBS:1", "degree")] public float Tac1_OBS_degm;              // docking course of antenna, matches TACAN STATION RADIAL
    [SimVarDef("TACAN STATION RADIAL:1", "degree")] public float Tac1_Radial_degm;    // degrees magnetic
    /// <summary>
    /// This field registers "TACAN STATION RADIAL ERROR:1", so its value comes from TACAN1 and
    /// changing the name here changes the source of the value.
    /// </summary>
    [SimVarDef("TACAN STATION RADIAL ERROR:1", "degree")] public float Tac1_RadialError_deg; // angular difference between radial and OBS [-180,180°]
    [SimVarDef("TACAN STATION CDI:1", "number")] public Int32 Tac1_CDI_dots;        // NAV1 needle displacement [0 - 127] for [-10 dots, + 10 dots]
    [SimVarDef("TACAN STATION TOFROM:1", "Enum")] public Int32 Tac1_fromTo_flag;        // NAV1 vor TO/FROM flag = 0 (OFF), 1 (TO), 2 (FROM)
    //TACAN2  
    [SimVarDef("TACAN AVAILABLE:2", "Bool")] int Tac2_available_;        // TACAN2 receiver is available
    [SimVarDef("TACAN ACTIVE MODE:2", "Bool")] int Tac2_Active_on_;            // true if TACAN2 Modes A&C
    [SimVarDef("TACAN ACTIVE CHANNEL:2", "number")] public Int32 Tac2_Active_channel; // BCD16 number ex. 3[4 455] (X or Y used automatically)
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    [SimVarDef("TACAN STATION IDENT:2", null)] public string Tac2_Ident;             // active tacan station ident
    [SimVarDef("TACAN STANDBY MODE:2", "Bool")] int Tac2_Stdby_on_;            // true if TACAN2 stdby Modes A&C
    [SimVarDef("TACAN STANDBY CHANNEL:2", "number")] public Int32 Tac2_Stdby_channel; // BCD16 number ex. 3[4 455] (X or Y used automatically)
    [SimVarDef("TACAN STATION DISTANCE:2", "nautical miles")] public float Tac2_StationDistance_nm; // DME to station
    [SimVarDef("TACAN OBS:2", "degree")] public float Tac2_OBS_degm;              // docking course of antenna, matches TACAN STATION RADIAL
    [SimVarDef("TACAN STATION RADIAL:2", "degree")] public float Tac2_Radial_degm;    // degrees magnetic
    /// <summary>
    /// Registered to the "TACAN STATION RADIAL ERROR:2" simvar.
    /// </summary>
    [SimVarDef("TACAN STATION RADIAL ERROR:2", "degree")] public float Tac2_RadialError_deg; // TACAN2 angular difference between radial and OBS [-180,180°]
    [SimVarDef("TACAN STATION CDI:2", "number")] public Int32 Tac2_CDI_dots;        // NAV2 needle displacement [0 - 127] for [-10 dots, + 10 dots]
    [SimVarDef("TACAN STATION TOFROM:2", "Enum")] public Int32 Tac2_fromTo_flag;        // NAV2 vor TO/FROM flag = 0 (OFF), 1 (TO), 2 (FROM)

    /// <summary>
    /// Any positive raw value counts as true, so a value of 0 or below reads as false.
    /// </summary>
    public bool OuterMarker_over => OuterMarker_over_ > 0;      // outer marker positionned along localizer (NAV1)
    public bool MidMarker_over => MidMarker_over_ > 0;          // middle marker positioned along localizer (NAV1)
    public bool InnerMarker_over => InnerMarker_over_ > 0;      // inner marker positioned along localizer (NAV1)

    /// <summary>
    /// Only GPS or the autopilot-selected NAV receiver can come out of this property. TACAN is not
    /// considered here, unlike Nav_Source.
    /// </summary>
    public NavSource CDI_Source => Nav1_source_gps ? NavSource.GPS : AP_NavSelected;   // NAV (NAV1) or GPS needle

    public bool Nav1_available => Nav1_available_ > 0;      // true if NAV1 receiver is available
    public bool Nav1_hasSignal => Nav1_hasSignal_ > 0;      // true if NAV1 has VOR/ILS signal
    public bool Nav1_hasTacan => Nav1_hasTacan_ > 0;       // true if NAV1 has Tacan
    /// <summary>
    /// The back-course bits 0x01, 0x02, 0x04 and 0x80 are tested independently, so several can be
    /// true at once. For example, a raw value of 0x83 gives avail, tuned and stationActive all
    /// true.
    /// </summary>
    public bool Nav1_BackCourse_avail => (Nav1_BackCourse_flag_ & 0x01) > 0;    // back course is available
    public bool Nav1_BackCourse_tuned => (Nav1_BackCourse_flag_ & 0x02) > 0;    // back course is tuned
    public bool Nav1_BackCourse_onCourse => (Nav1_BackCourse_flag_ & 0x04) > 0; // onBack Course
    public bool Nav1_BackCourse_stationActive => (Nav1_BackCourse_flag_ & 0x80) > 0;    // dual cource NAV2 station mode
    /// <summary>
    /// The raw value 0..127 maps to a fraction 0..1. For example, 127 gives 1.0 and 0 gives 0.0. No
    /// clamping is applied, so a value outside that range gives a fraction outside 0..1.
    /// </summary>
    public float Nav1_CDI_prct => Nav1_CDI_dots / 127.0f;    // NAV1 needle position [0,1]
    /// <summary>
    /// Only 0, 1 and 2 are matched. Any other raw value makes all three TO/FROM properties false.
    /// </summary>
    public bool Nav1_fromTo_off => Nav1_fromTo_flag == 0;      // NAV1 vor TO/FROM = OFF
    public bool Nav1_fromTo_to => Nav1_fromTo_flag == 1;            // NAV1 vor TO/FROM = TO
    public bool Nav1_fromTo_from => Nav1_fromTo_flag == 2;          // NAV1 vor TO/FROM = FROM
    public bool Nav1_hasDme => Nav1_hasDme_ > 0;           // true if NAV1 has DME 
    public bool Nav1_isLocalizer => Nav1_isLocalizer_ > 0;    // true if NAV1 receiver has localizer
    public bool Nav1_hasGS => Nav1_hasGS_ > 0;           // true if NAV1 receiver has glide slope
    public bool Nav1_GS_flag => Nav1_GS_flag_ > 0;         // true if NAV1 GS acquisition flag = 0 (none), 1 (valid)
    /// <summary>
    /// Divides by 119 to match the glide slope range. For example, 119 gives 1.0 and about 60 gives
    /// 0.5.
    /// </summary>
    public float Nav1_GSI_prct => Nav1_GSI_dots / 119.0f;    // NAV1 gs needle position [0,1]
    /// <summary>
    /// This is true whenever bit 0x80 is clear, including when the raw flags are 0 and no station
    /// is tuned.
    /// </summary>
    public bool Nav1_code_vor => (Nav1_Codes_flags_ & 0x80) == 0x00;     // code NAV1 code station: VOR 
    public bool Nav1_code_loc => (Nav1_Codes_flags_ & 0x80) > 0;    // code NAV1 code station: LOC
    public bool Nav1_code_gsAvailable => (Nav1_Codes_flags_ & 0x40) > 0;    // code NAV1 GS station: GS
    public bool Nav1_code_noBackCourse => (Nav1_Codes_flags_ & 0x20) > 0;   // code NAV1 code station: No BackCourse
    public bool Nav1_code_gsDme => (Nav1_Codes_flags_ & 0x10) > 0;      // code NAV1 GS with DME
    public bool Nav1_code_noNavSignal => (Nav1_Codes_flags_ & 0x08) > 0;    // code NAV1 no valid nav signal
    public bool Nav1_code_voiceAvailable => (Nav1_Codes_flags_ & 0x04) > 0; // code NAV1 voice available
    public bool Nav1_code_tacanAvailable => (Nav1_Codes_flags_ & 0x2) > 0;  // code NAV1 tacan available
    public bool Nav1_code_dmeAvailable => (Nav1_Codes_flags_ & 0x1) > 0;    // code NAV1 DME available

    public bool Nav2_available => Nav2_available_ > 0;      // true if NAV2 receiver is available
    public bool Nav2_hasSignal => Nav2_hasSignal_ > 0;      // true if NAV2 has VOR/ILS signal
    public bool Nav2_hasTacan => Nav2_hasTacan_ > 0;       // true if NAV2 has Tacan
    public bool Nav2_BackCourse_avail => (Nav2_BackCourse_flag_ & 0x01) > 0;    // back course is available
    public bool Nav2_BackCourse_tuned => (Nav2_BackCourse_flag_ & 0x02) > 0;    // back course is tuned
    public bool Nav2_BackCourse_onCourse => (Nav2_BackCourse_flag_ & 0x04) > 0; // onBack Course
    public bool Nav2_BackCourse_stationActive => (Nav2_BackCourse_flag_ & 0x80) > 0;    // dual cource NAV2 station mode
    public float Nav2_CDI_prct => Nav2_CDI_dots / 127.0f;    // NAV2 needle position [0,1]
    public bool Nav2_fromTo_off => Nav2_fromTo_flag == 0;          // NAV2 vor TO/FROM = OFF
    public bool Nav2_fromTo_to => Nav2_fromTo_flag == 1;         // NAV2 vor TO/FROM = TO
    public bool Nav2_fromTo_from => Nav2_fromTo_flag == 2;         // NAV2 vor TO/FROM = FROM
    public bool Nav2_hasDme => Nav2_hasDme_ > 0;           // true if NAV2 has DME 
    public bool Nav2_isLocalizer => Nav2_isLocalizer_ > 0;    // true if NAV2 receiver has localizer
    public bool Nav2_hasGS => Nav2_hasGS_ > 0;           // true if NAV2 receiver has glide slope
    public bool Nav2_GS_flag => Nav2_GS_flag_ > 0;         // true if NAV2 GS acquisition flag = 0 (none), 1 (valid)
    public float Nav2_GSI_prct => Nav2_GSI_dots / 119.0f;    // NAV2 gs needle position [0,1]
    public bool Nav2_code_vor => (Nav2_Codes_flags_ & 0x80) == 0x00;     // code NAV2 code station: VOR 
    public bool Nav2_code_loc => (Nav2_Codes_flags_ & 0x80) > 0;    // code NAV2 code station: LOC
    public bool Nav2_code_gsAvailable => (Nav2_Codes_flags_ & 0x40) > 0;    // code NAV2 GS station: GS
    public bool Nav2_code_noBackCourse => (Nav2_Codes_flags_ & 0x20) > 0;   // code NAV2 code station: No BackCourse
    public bool Nav2_code_gsDme => (Nav2_Codes_flags_ & 0x10) > 0;      // code NAV2 GS with DME
    public bool Nav2_code_noNavSignal => (Nav2_Codes_flags_ & 0x08) > 0;    // code NAV2 no valid nav signal
    public bool Nav2_code_voiceAvailable => (Nav2_Codes_flags_ & 0x04) > 0; // code NAV2 voice available
    public bool Nav2_code_tacanAvailable => (Nav2_Codes_flags_ & 0x2) > 0;  // code NAV2 tacan available
    public bool Nav2_code_dmeAvailable => (Nav2_Codes_flags_ & 0x1) > 0;    // code NAV2 DME available

    /// <summary>
    /// The raw HSI needle position can still hold a value when this flag is false. Check this flag
    /// before drawing the needle.
    /// </summary>
    public bool Hsi_CDI_valid => Hsi_CDI_valid_ > 0;
    public float Hsi_CDI_prct => Hsi_CDI_dots / 127.0f;    // HSI needle position [0,1]
    public bool Hsi_GSI_valid => Hsi_GSI_valid_ > 0;
    public float Hsi_GSI_prct => Hsi_GSI_dots / 119.0f;    // HSI needle position [0,1]
    public bool Hsi_fromTo_off => Hsi_fromTo_flag == 0;            // HSI vor TO/FROM = OFF
    public bool Hsi_fromTo_to => Hsi_fromTo_flag == 1;           // HSI vor TO/FROM = TO
    public bool Hsi_fromTo_from => Hsi_fromTo_flag == 2;           // HSI vor TO/FROM = FROM
    /// <summary>
    /// Check this flag before trusting HsiBRG_degm.
    /// </summary>
    public bool Hsi_BRG_valid => Hsi_BRG_valid_ > 0;
    public bool Hsi_isLocalizer => Hsi_isLocalizer_ > 0;          // true if NAV1 receiver has localizer

    public bool Adf1_available => Adf1_available_ > 0;       // true if ADF1 receiver is available
    public bool Adf2_available => Adf2_available_ > 0;       // true if ADF2 receiver is available

    public bool Nav1_source_gps => Nav1_source_gps_ > 0;    // NAV1 is controlled by GPS
    public bool Nav1_source_tacan => Nav1_source_tacan_ > 0; // NAV1 is controlled by TACAN
    /// <summary>
    /// Sources are checked in priority order: GPS first, then TACAN if TACAN drives NAV1. Within
    /// TACAN, TACAN1 is tried before TACAN2, and if neither is active the result falls back to the
    /// autopilot NAV selection. If TACAN drives NAV1 but neither unit is in active mode, the result
    /// is NAV1 or NAV2, never a TACAN source.
    /// </summary>
    public NavSource Nav_Source => Nav1_source_gps ? NavSource.GPS : (Nav1_source_tacan ? (Tac1_Active_on ? NavSource.TAC : (Tac2_Active_on ? NavSource.TAC2 : AP_NavSelected)) : AP_NavSelected);   // GPS or Nav or Tacan needle 
    /// <summary>
    /// Only the raw value 2 selects NAV2. Everything else, including 0 and 1, gives NAV1.
    /// </summary>
    public NavSource AP_NavSelected => AP_NavSelected_ == 2 ? NavSource.NAV2 : NavSource.NAV1;   // NAV (NAV1) or NAV2 needle

    public bool Tac1_available => Tac1_available_ > 0;      // true if TACAN receiver is available
    public bool Tac1_Active_on => Tac1_Active_on_ > 0;      // true if TACAN Modes A&C
    public bool Tac1_Stdby_on => Tac1_Stdby_on_ > 0;      // true if TACAN Modes A&C
    public float Tac1_CDI_prct => Tac1_CDI_dots / 127.0f;    // NAV1 needle position [0,1]
    /// <summary>
    /// These properties read Tac1_fromTo_flag.
    /// </summary>
    public bool Tac1_fromTo_off => Tac1_fromTo_flag == 0;    // TACAN1 TO/FROM = OFF
    public bool Tac1_fromTo_to => Tac1_fromTo_flag == 1;    // TACAN1 TO/FROM = TO
    public bool Tac1_fromTo_from => Tac1_fromTo_flag == 2;    // TACAN1 TO/FROM = FROM

    public bool Tac2_available => Tac2_available_ > 0;      // true if TACAN receiver is available
    public bool Tac2_Active_on => Tac2_Active_on_ > 0;      // true if TACAN Modes A&C
    public bool Tac2_Stdby_on => Tac2_Stdby_on_ > 0;      // true if TACAN Modes A&C
    public float Tac2_CDI_prct => Tac2_CDI_dots / 127.0f;    // NAV2 needle position [0,1]
    /// <summary>
    /// These properties read Tac2_fromTo_flag.
    /// </summary>
    public bool Tac2_fromTo_off => Tac2_fromTo_flag == 0;    // TACAN2 TO/FROM = OFF
    public bool Tac2_fromTo_to => Tac2_fromTo_flag == 1;    // TACAN2 TO/FROM = TO
    public bool Tac2_fromTo_from => Tac2_fromTo_flag == 2;    // TACAN2 TO/FROM = FROM
  }

  //======================================================================================================
  //======================================================================================================
  internal sealed class NavData : FSimClientDataStruct<NavPropsStruct>
  {
    /// <summary>
    /// Lazy&lt;T&gt; with default settings is thread-safe, so the private constructor runs once
    /// even if several threads ask for Instance at the same time.
    /// </summary>
    private static readonly Lazy<NavData> lazy = new Lazy<NavData>(() => new NavData());
    public static NavData Instance { get { return lazy.Value; } }  // <- this calls the constructor once
    /// <summary>
    /// poll_x100ms is the polling interval in units of 100 ms. The default of 10 means a request
    /// every 1 second.
    /// </summary>
    public static FSimClientRequest SimClientRequest(int poll_x100ms = 10)
    {
      return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
    }
    private NavData()
    {
      // The request is made under this data name, so it must stay stable for as long as this
      // request is registered.
      m_dataName = "Nav@Prefab";
      SetLoggingOn();
    }

    //-----------------------------------------------------------------------
    //Register the struct
    //-----------------------------------------------------------------------
    protected override bool RegisterToSimConnect_Implemented(SimConnect simconnect, DEFINITION def)
    {
      // Only ApplicationException is caught here. Any other exception from registration propagates
      // to the caller.
      try
      {
        // define all basic SIM variables
        RegisterSimVars(simconnect, def);
        return true;
      }
      catch (System.ApplicationException exc)
      {
        System.Console.WriteLine("RegisterToSimConnect_Implemented - Exception\n" + exc.Message);
      }
      // Reached only after a caught registration error. A false return tells the base class that
      // registration failed.
      return false;
    }
  }
}
