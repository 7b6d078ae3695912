/*
 * Defines a packed block of read-only camera simulation variables and a lazily created singleton
 * that registers it on a SimConnect connection and builds polling requests for it.
 * CameraROPropsStruct holds the raw values, each field tagged with a SimVarDef that gives the
 * variable name and unit, and its accessors turn raw integers into typed values. CameraROData
 * passes the struct type to its FSimClientDataStruct base and delegates registration to
 * RegisterSimVars. SimClientRequest reads Instance, so the singleton exists and has its data name
 * before any request is built.
 */
using System;
using System.Runtime.InteropServices;
using FSimClientIF;
using FSimClientIF.Models;

namespace SimConnectClient.Data
{
	/// <summary>
	/// Sequential layout with Pack = 1 means field order and sizes alone fix the unmanaged byte
	/// layout, with no padding, so adding, removing or reordering a field moves every later offset;
	/// the method and properties hold no storage.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct CameraROPropsStruct
	{
		[SimVarDef("CAMERA VIEW TYPE AND INDEX MAX:0", "Number")]
		public int ActCam_DefaultView_index_max;
		[SimVarDef("CAMERA VIEW TYPE AND INDEX MAX:1", "Number")]
		public int ActCam_PilotView_index_max;
		[SimVarDef("CAMERA VIEW TYPE AND INDEX MAX:2", "Number")]
		public int ActCam_InstrumentView_index_max;
		[SimVarDef("CAMERA VIEW TYPE AND INDEX MAX:3", "Number")]
		public int ActCam_QuickView_index_max;
		[SimVarDef("CAMERA VIEW TYPE AND INDEX MAX:4", "Number")]
		public int ActCam_QuickViewExternal_index_max;
		[SimVarDef("CAMERA VIEW TYPE AND INDEX MAX:5", "Number")]
		public int ActCam_OtherView_index_max;
		/// <summary>
		/// Picks one of the six stored maxima and casts it to uint, so a negative raw value would
		/// wrap (-1 becomes 4294967295); a view type outside the six cases returns 0, which looks
		/// the same as a real maximum of zero.
		/// </summary>
		public uint ActCam_View_index_max(CameraViewType viewType)
		{
			switch (viewType)
			{
				case CameraViewType.Default:
					return (uint)ActCam_DefaultView_index_max;
				case CameraViewType.Pilot:
					return (uint)ActCam_PilotView_index_max;
				case CameraViewType.Instrument:
					return (uint)ActCam_InstrumentView_index_max;
				case CameraViewType.QuickView:
					return (uint)ActCam_QuickView_index_max;
				case CameraViewType.QuickViewExternal:
					return (uint)ActCam_QuickViewExternal_index_max;
				case CameraViewType.OtherView:
					return (uint)ActCam_OtherView_index_max;
				default:
					break;
			}
			return 0;
		}

		[SimVarDef("SMART CAMERA INFO:0", "Number")]
		public int SmartCam_Target_max;
		/// <summary>
		/// The ten type slots stay private raw integers and are read only through the
		/// CameraTargetType properties further down.
		/// </summary>
		[SimVarDef("SMART CAMERA LIST:0", "Enum")]
		private int SmartCam_Target_00_type_;
		[SimVarDef("SMART CAMERA LIST:1", "Enum")]
		private int SmartCam_Target_01_type_;
		[SimVarDef("SMART CAMERA LIST:2", "Enum")]
		private int SmartCam_Target_02_type_;
		[SimVarDef("SMART CAMERA LIST:3", "Enum")]
		private int SmartCam_Target_03_type_;
		[SimVarDef("SMART CAMERA LIST:4", "Enum")]
		private int SmartCam_Target_04_type_;
		[SimVarDef("SMART CAMERA LIST:5", "Enum")]
		private int SmartCam_Target_05_type_;
		[SimVarDef("SMART CAMERA LIST:6", "Enum")]
		private int SmartCam_Target_06_type_;
		[SimVarDef("SMART CAMERA LIST:7", "Enum")]
		private int SmartCam_Target_07_type_;
		[SimVarDef("SMART CAMERA LIST:8", "Enum")]
		private int SmartCam_Target_08_type_;
		[SimVarDef("SMART CAMERA LIST:9", "Enum")]
		private int SmartCam_Target_09_type_;
		/// <summary>
		/// ByValTStr with SizeConst = 32 stores each name inline as a 32-byte ANSI buffer, so a
		/// name keeps at most 31 characters plus its terminator.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:0", null)]
		public string SmartCam_Target_00_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:1", null)]
		public string SmartCam_Target_01_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:2", null)]
		public string SmartCam_Target_02_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:3", null)]
		public string SmartCam_Target_03_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:4", null)]
		public string SmartCam_Target_04_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:5", null)]
		public string SmartCam_Target_05_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:6", null)]
		public string SmartCam_Target_06_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:7", null)]
		public string SmartCam_Target_07_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:8", null)]
		public string SmartCam_Target_08_name;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		[SimVarDef("SMART CAMERA LIST DESCRIPTION:9", null)]
		public string SmartCam_Target_09_name;
		/// <summary>
		/// Each property casts the matching raw integer to CameraTargetType without a range check,
		/// so a value with no named member still comes back as a bare number.
		/// </summary>
		public CameraTargetType SmartCam_Target_00_type { get { return (CameraTargetType)SmartCam_Target_00_type_; } }
		public CameraTargetType SmartCam_Target_01_type { get { return (CameraTargetType)SmartCam_Target_01_type_; } }
		public CameraTargetType SmartCam_Target_02_type { get { return (CameraTargetType)SmartCam_Target_02_type_; } }
		public CameraTargetType SmartCam_Target_03_type { get { return (CameraTargetType)SmartCam_Target_03_type_; } }
		public CameraTargetType SmartCam_Target_04_type { get { return (CameraTargetType)SmartCam_Target_04_type_; } }
		public CameraTargetType SmartCam_Target_05_type { get { return (CameraTargetType)SmartCam_Target_05_type_; } }
		public CameraTargetType SmartCam_Target_06_type { get { return (CameraTargetType)SmartCam_Target_06_type_; } }
		public CameraTargetType SmartCam_Target_07_type { get { return (CameraTargetType)SmartCam_Target_07_type_; } }
		public CameraTargetType SmartCam_Target_08_type { get { return (CameraTargetType)SmartCam_Target_08_type_; } }
		public CameraTargetType SmartCam_Target_09_type { get { return (CameraTargetType)SmartCam_Target_09_type_; } }
	}

	internal sealed class CameraROData : FSimClientDataStruct<CameraROPropsStruct>
	{
		/// <summary>
		/// Lazy&lt;T&gt; in its default mode runs the private constructor once, on the first read
		/// of Instance, even under concurrent access.
		/// </summary>
		private static readonly Lazy<CameraROData> lazy =
			new Lazy<CameraROData>(() => new CameraROData());
		public static CameraROData Instance { get { return lazy.Value; } }

		public static FSimClientRequest SimClientRequest(int poll_x100ms = 10)
		{
			return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
		}

		private CameraROData()
		{
			m_dataName = "CameraROData@Prefab";
			SetLoggingOn();
		}

		/// <summary>
		/// Registration counts as done only when RegisterSimVars returns normally; an
		/// ApplicationException is written to the console and becomes false, while any other
		/// exception type is not caught here.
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
