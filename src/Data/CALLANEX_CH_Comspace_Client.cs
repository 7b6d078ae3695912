/*
 * Gathers COM radio, transponder and NAV frequency simulation variables into one packed struct and
 * exposes it through the lazily created ComData singleton. Flags, enums and status values sit in
 * private raw integer fields, and read-only properties convert them into bools and enum types;
 * frequencies, identifiers and the transponder code are read directly. ComData names its data
 * block, delegates registration to RegisterSimVars and hands out polling requests through
 * SimClientRequest.
 */
using System;
using System.Runtime.InteropServices;
using CoordLib;
using FSimClientIF;
using FSimClientIF.Modules;
using FSimClientIF.Models;

namespace SimConnectClient.Data
{
	/// <summary>
	/// With Pack = 1, the declared order of every field, private or public, is the byte layout; the
	/// two COM blocks mirror each other and differ only in the :1 and :2 index.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct ComPropsStruct
	{
		[SimVarDef("COM RECIEVE ALL", "Bool")]
		private int ReceiveAll_;

		[SimVarDef("COM TRANSMIT:1", "Bool")]
		private int Com1_Transmit_;
		[SimVarDef("COM SPACING MODE:1", "Enum")]
		private int Com1_FreqSpacing_;
		/// <summary>
		/// COM frequencies are whole hertz in an int, while the NAV frequencies below are float
		/// megahertz, so comparing them needs a conversion, for example 118.000 MHz is 118000000
		/// Hz.
		/// </summary>
		[SimVarDef("COM ACTIVE FREQUENCY:1", "Hz")]
		public int Com1_FreqActive_hz;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM ACTIVE FREQ IDENT:1", null)]
		public string Com1_FreqActive_id;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM ACTIVE FREQ NAME:1", null)]
		public string Com1_FreqActive_name;
		/// <summary>
		/// Type strings get an 8-byte buffer and keep at most 7 characters, while identifiers and
		/// names get 32 bytes and keep up to 31.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		[SimVarDef("COM ACTIVE FREQ TYPE:1", null)]
		public string Com1_FreqActive_type;
		[SimVarDef("COM STANDBY FREQUENCY:1", "Hz")]
		public int Com1_FreqStdby_hz;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM STANDBY FREQ IDENT:1", null)]
		public string Com1_FreqStdby_id;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM STANDBY FREQ NAME:1", null)]
		public string Com1_FreqStdby_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		[SimVarDef("COM STANDBY FREQ TYPE:1", null)]
		public string Com1_FreqStdby_type;
		[SimVarDef("COM STATUS:1", "Enum")]
		private int Com1_Status_;


		[SimVarDef("COM TRANSMIT:2", "Bool")]
		private int Com2_Transmit_;
		[SimVarDef("COM SPACING MODE:2", "Enum")]
		private int Com2_FreqSpacing_;
		[SimVarDef("COM ACTIVE FREQUENCY:2", "Hz")]
		public int Com2_FreqActive_hz;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM ACTIVE FREQ IDENT:2", null)]
		public string Com2_FreqActive_id;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM ACTIVE FREQ NAME:2", null)]
		public string Com2_FreqActive_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		[SimVarDef("COM ACTIVE FREQ TYPE:2", null)]
		public string Com2_FreqActive_type;
		[SimVarDef("COM STANDBY FREQUENCY:2", "Hz")]
		public int Com2_FreqStdby_hz;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM STANDBY FREQ IDENT:2", null)]
		public string Com2_FreqStdby_id;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("COM STANDBY FREQ NAME:2", null)]
		public string Com2_FreqStdby_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		[SimVarDef("COM STANDBY FREQ TYPE:2", null)]
		public string Com2_FreqStdby_type;
		[SimVarDef("COM STATUS:2", "Enum")]
		private int Com2_Status_;



		[SimVarDef("TRANSPONDER AVAILABLE:1", "Bool")]
		private int Transponder_available_;
		[SimVarDef("TRANSPONDER CODE:1", "number")]
		public int Transponder_code;
		[SimVarDef("TRANSPONDER STATE:1", "Enum")]
		private int Transponder_status_;


		[SimVarDef("NAV ACTIVE FREQUENCY:1", "MHz")]
		public float Nav1_FreqActive_mhz;
		[SimVarDef("NAV STANDBY FREQUENCY:1", "MHz")]
		public float Nav1_FreqStdby_mhz;
		[SimVarDef("NAV ACTIVE FREQUENCY:2", "MHz")]
		public float Nav2_FreqActive_mhz;
		[SimVarDef("NAV STANDBY FREQUENCY:2", "MHz")]
		public float Nav2_FreqStdby_mhz;

		/// <summary>
		/// Bool variables arrive as int and read as true only when greater than zero, so 0 and any
		/// negative value both mean false.
		/// </summary>
		public bool ReceiveAll { get { return ReceiveAll_ > 0; } }
		public bool Com1_Transmit { get { return Com1_Transmit_ > 0; } }
		public COM_FreqSpacing Com1_FreqSpacing { get { return (COM_FreqSpacing)Com1_FreqSpacing_; } }
		/// <summary>
		/// Available is true only when the raw status is exactly 0; Com1_Status returns the same
		/// raw value cast to ComStatus for finer checks.
		/// </summary>
		public bool Com1_Available { get { return (Com1_Status_ == 0); } }
		public ComStatus Com1_Status { get { return (ComStatus)Com1_Status_; } }
		public bool Com2_Transmit { get { return Com2_Transmit_ > 0; } }
		public COM_FreqSpacing Com2_FreqSpacing { get { return (COM_FreqSpacing)Com2_FreqSpacing_; } }
		public bool Com2_Available { get { return (Com2_Status_ == 0); } }
		public ComStatus Com2_Status { get { return (ComStatus)Com2_Status_; } }
		public bool Transponder_Available { get { return Transponder_available_ > 0; } }
		public TransponderStatus Transponder_status { get { return (TransponderStatus)Transponder_status_; } }
		/// <summary>
		/// All six tests compare Transponder_status with one member, so a raw state equal to none
		/// of these six members leaves every one of them false.
		/// </summary>
		public bool Transponder_off { get { return Transponder_status == TransponderStatus.Off; } }
		public bool Transponder_standby { get { return Transponder_status == TransponderStatus.Standby; } }
		public bool Transponder_test { get { return Transponder_status == TransponderStatus.Test; } }
		public bool Transponder_on { get { return Transponder_status == TransponderStatus.On; } }
		public bool Transponder_alt { get { return Transponder_status == TransponderStatus.Alt; } }
		public bool Transponder_ground { get { return Transponder_status == TransponderStatus.Ground; } }

	}

	internal sealed class ComData : FSimClientDataStruct<ComPropsStruct>
	{
		private static readonly Lazy<ComData> lazy =
			new Lazy<ComData>(() => new ComData());
		public static ComData Instance { get { return lazy.Value; } }

		/// <summary>
		/// Reading Instance forces construction first; poll_x100ms defaults to 10 and is forwarded
		/// unchanged together with the singleton and its name.
		/// </summary>
		public static FSimClientRequest SimClientRequest(int poll_x100ms = 10)
		{
			return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
		}

		private ComData()
		{
			m_dataName = "Com@Prefab";
			SetLoggingOn();
		}

		/// <summary>
		/// Only ApplicationException is caught, logged to the console and turned into false; any
		/// other exception from RegisterSimVars reaches the caller.
		/// </summary>
		protected override bool RegisterToSimConnect_Implemented(Microsoft.FlightSimulator.SimConnect.SimConnect simconnect, DEFINITION def)
		{
			try
			{
				RegisterSimVars(simconnect, def);
				return true;
			}
			catch (ApplicationException e)
			{
				Console.WriteLine("RegisterToSimConnect_Implemented - Exception\n" + e.Message);
			}
			return false;
		}
	}
}
