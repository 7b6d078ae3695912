/*
 * Lazily created singleton that registers the DesignPropsStruct variables on a SimConnect
 * connection under its data name and builds polling requests for them.
 */
using System;
using FSimClientIF;
using FSimClientIF.Models;
using CoordLib;

namespace SimConnectClient.Data
{
	internal sealed class DesignData : FSimClientDataStruct<DesignPropsStruct>
	{
		private static readonly Lazy<DesignData> lazy =
			new Lazy<DesignData>(() => new DesignData());
		public static DesignData Instance { get { return lazy.Value; } }

		public static FSimClientRequest SimClientRequest(int poll_x100ms = 10)
		{
			return FSimClientRequest.DataRequest_struct(Instance.DataName, Instance, poll_x100ms);
		}

		private DesignData()
		{
			m_dataName = "DesignData@Prefab";
			SetLoggingOn();
		}

		/// <summary>
		/// An ApplicationException from RegisterSimVars becomes a console message and false; any
		/// other exception propagates to the caller.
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
