/*
 * Collects the throttle, mixture and propeller lever positions and the starter and generator
 * switches for up to four engines into one packed struct, exposed through the lazily created
 * ControlsData singleton. Each quantity is stored as four private fields, one per engine, and a
 * public method chooses among them with a switch on EngineNum. ControlsData registers the struct's
 * variables through RegisterSimVars and builds polling requests with SimClientRequest.
 */
using System;
using System.Runtime.InteropServices;
using FSimClientIF;
using FSimClientIF.Models;

namespace SimConnectClient.Data
{
	/// <summary>
	/// Pack = 1 makes field order alone decide offsets, so the trailing position numbers on the
	/// fields must be kept in step if a field is inserted or moved.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	public struct ControlsPropsStruct
	{
		/// <summary>
		/// The unit percent over 100 yields fractions, for example 0.75 for a lever three quarters
		/// forward, stored as float.
		/// </summary>
		[SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:1", "percent over 100")]// 0
		private float ThrottleLever1_prct_;
		[SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:2", "percent over 100")]// 1
		private float ThrottleLever2_prct_;
		[SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:3", "percent over 100")]// 2
		private float ThrottleLever3_prct_;
		[SimVarDef("GENERAL ENG THROTTLE LEVER POSITION:4", "percent over 100")]// 3
		private float ThrottleLever4_prct_;

		[SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:1", "percent over 100")]// 4
		private float MixingLever1_prct_;
		[SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:2", "percent over 100")]// 5
		private float MixingLever2_prct_;
		[SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:3", "percent over 100")]// 6
		private float MixingLever3_prct_;
		[SimVarDef("GENERAL ENG MIXTURE LEVER POSITION:4", "percent over 100")]// 7
		private float MixingLever4_prct_;

		[SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:1", "percent over 100")]// 8
		private float PropellerLever1_prct_;
		[SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:2", "percent over 100")]// 9
		private float PropellerLever2_prct_;
		[SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:3", "percent over 100")]// 10
		private float PropellerLever3_prct_;
		[SimVarDef("GENERAL ENG PROPELLER LEVER POSITION:4", "percent over 100")]// 11
		private float PropellerLever4_prct_;

		/// <summary>
		/// Starter and generator switches are Bool variables kept as raw int; the accessor methods
		/// treat any value above zero as on.
		/// </summary>
		[SimVarDef("GENERAL ENG STARTER:1", "Bool")]// 12
		private int EngineStarter1_on;
		[SimVarDef("GENERAL ENG STARTER:2", "Bool")]// 13
		private int EngineStarter2_on;
		[SimVarDef("GENERAL ENG STARTER:3", "Bool")]// 14
		private int EngineStarter3_on;
		[SimVarDef("GENERAL ENG STARTER:4", "Bool")]// 15
		private int EngineStarter4_on;



		[SimVarDef("GENERAL ENG GENERATOR SWITCH:1", "Bool")]// 16
		private int EngineGenerator1_on;
		[SimVarDef("GENERAL ENG GENERATOR SWITCH:2", "Bool")]// 17
		private int EngineGenerator2_on;
		[SimVarDef("GENERAL ENG GENERATOR SWITCH:3", "Bool")]// 18
		private int EngineGenerator3_on;
		[SimVarDef("GENERAL ENG GENERATOR SWITCH:4", "Bool")]// 19
		private int EngineGenerator4_on;




		/// <summary>
		/// Widens the chosen float to double; an EngineNum outside Engine1 to Engine4 returns 0,
		/// which cannot be told apart from a lever fully back.
		/// </summary>
		public double ThrottleLever_prct(EngineNum engine)
		{
			switch (engine)
			{
				case EngineNum.Engine1:
					return ThrottleLever1_prct_;
				case EngineNum.Engine2:
					return ThrottleLever2_prct_;
				case EngineNum.Engine3:
					return ThrottleLever3_prct_;
				case EngineNum.Engine4:
					return ThrottleLever4_prct_;
				default:
					break;
			}
			return 0;
		}
		/// <summary>
		/// The same selection over the mixture fields, with 0 again for an unmatched engine.
		/// </summary>
		public double MixingLever_prct(EngineNum engine)
		{
			switch (engine)
			{
				case EngineNum.Engine1:
					return MixingLever1_prct_;
				case EngineNum.Engine2:
					return MixingLever2_prct_;
				case EngineNum.Engine3:
					return MixingLever3_prct_;
				case EngineNum.Engine4:
					return MixingLever4_prct_;
				default:
					break;
			}
			return 0;
		}
		/// <summary>
		/// The same selection over the propeller fields, with 0 again for an unmatched engine.
		/// </summary>
		public double PropellerLever_prct(EngineNum engine)
		{
			switch (engine)
			{
				case EngineNum.Engine1:
					return PropellerLever1_prct_;
				case EngineNum.Engine2:
					return PropellerLever2_prct_;
				case EngineNum.Engine3:
					return PropellerLever3_prct_;
				case EngineNum.Engine4:
					return PropellerLever4_prct_;
				default:
					break;
			}
			return 0;
		}
		/// <summary>
		/// An unmatched engine gives false, the same result as a starter that is off, so this value
		/// cannot reveal an unsupported engine.
		/// </summary>
		public bool EngineStarter_on(EngineNum engine)
		{
			switch (engine)
			{
				case EngineNum.Engine1:
					return EngineStarter1_on>0;
				case EngineNum.Engine2:
					return EngineStarter2_on>0;
				case EngineNum.Engine3:
					return EngineStarter3_on>0;
				case EngineNum.Engine4:
					return EngineStarter4_on>0;
				default:
					break;
			}
			return false;
		}
		public bool EngineGenerator_on(EngineNum engine)
		{
			switch (engine)
			{
				case EngineNum.Engine1:
					return EngineGenerator1_on>0;
				case EngineNum.Engine2:
					return EngineGenerator2_on>0;
				case EngineNum.Engine3:
					return EngineGenerator3_on>0;
				case EngineNum.Engine4:
					return EngineGenerator4_on>0;
				default:
					break;
			}
			return false;
		}
	}

	internal sealed class ControlsData : FSimClientDataStruct<ControlsPropsStruct>
	{
		private static readonly Lazy<ControlsData> lazy =
			new Lazy<ControlsData>(() => new ControlsData());
		public static ControlsData Instance { get { return lazy.Value; } }

		/// <summary>
		/// Reading Instance first forces creation; the default poll value of 10 is forwarded
		/// unchanged.
		/// </summary>
		public static FSimClientRequest SimClientRequest(int poll_x100ms = 10)
		{
			return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
		}

		private ControlsData()
		{
			m_dataName = "Controls@Prefab";
			SetLoggingOn();
		}

		/// <summary>
		/// An ApplicationException becomes a console message and false; other exception types
		/// propagate to the caller.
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
