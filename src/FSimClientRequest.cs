/*
 * Wraps a base simulator request with SimConnect identifiers and uses them to map and fire client
 * events and to register, poll, receive and write data through a SimConnect connection. The static
 * factories build the base request, attach a client data element holding its hash, item ID and
 * unit or struct, and wrap the result. Each operation checks RequestType first and silently does
 * nothing for types it does not handle. QueryPending links RequestDataFromSimConnect and
 * GetDataFromSimConnect, so only one poll is outstanding until its reply is processed.
 */
using System;
using Microsoft.FlightSimulator.SimConnect;
using FSimIF;
using FSimClientIF;

namespace SimConnectClient
{
	[Serializable]
	class FSimClientRequest : FSimRequest
	{
		/// <summary>
		/// Passed as the definition or client event ID in every SimConnect call here, while
		/// eRequest tags data requests so replies can be matched.
		/// </summary>
		public DEFINITION eDef;
		public REQUEST eRequest;

		public static FSimClientRequest DataRequest_valueType(string dataRef, string unit, DataType varType, int poll_x100ms = 10)
		{
			// The base factory fills ItemRefHash and FSimItemID, which the client element is built
			// from.
			FSimRequest request = FSimRequest.DataRequest_valueType(dataRef, unit, varType, poll_x100ms);
			request.DataElement = new FSimClientDataElement(request.ItemRefHash, varType, request.FSimItemID, unit);
			return new FSimClientRequest(request);
		}

		public static FSimClientRequest DataRequest_struct(string dataRef, IDataStruct dataStruct, int poll_x100ms = 10)
		{
			FSimRequest request = FSimRequest.DataRequest_struct(dataRef, dataStruct as IFSimData, poll_x100ms);
			request.DataElement = new FSimClientDataElement(request.ItemRefHash, request.FSimItemID, dataStruct as IFSimData);
			return new FSimClientRequest(request);
		}

		public static FSimClientRequest DataSendRequest_struct(string dataRef, IDataStruct dataStruct)
		{
			FSimRequest request = FSimRequest.DataReply_struct(dataRef, dataStruct as IFSimData);
			request.DataElement = new FSimClientDataElement(request.ItemRefHash, request.FSimItemID, dataStruct as IFSimData);
			return new FSimClientRequest(request);
		}

		public static FSimClientRequest CommandRequest(string eventRef, CmdTriggerMode mode = CmdTriggerMode.PositiveEdge, uint data = 0U)
		{
			// No data element is attached, so the data register, poll and send methods skip this
			// request.
			return new FSimClientRequest(FSimRequest.CommandRequest(eventRef, mode, data));
		}

		public FSimClientRequest()
		{
		}

		public FSimClientRequest(FSimRequest other) : base(other)
		{
		}

		public FSimClientRequest Copy()
		{
			// MemberwiseClone is shallow, so the copy shares DataElement with the original; only
			// the item ID string is duplicated.
			FSimClientRequest copy = (FSimClientRequest)MemberwiseClone();
			copy.FSimItemID = string.Copy(FSimItemID);
			return copy;
		}

		public bool RegisterEventToSimConnect(SimConnect simconnect)
		{
			if (RequestType != RequestType.Event)
			{
				return false;
			}
			try
			{
				// With a null connection nothing is mapped, yet true is still returned.
				simconnect?.MapClientEventToSimEvent(eDef, FSimItemID);
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine("RegisterEventToSimConnect: MapClientEventToSimEvent failed:");
				Console.WriteLine(ex.Message);
			}
			return false;
		}

		public void TriggerEvent(SimConnect simconnect)
		{
			if (RequestType != RequestType.Event)
			{
				return;
			}
			try
			{
				// The event goes to the user aircraft at the highest group priority, with
				// CommandData as its parameter.
				simconnect?.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, eDef, CommandData, (GroupID)SimConnect.SIMCONNECT_GROUP_PRIORITY_HIGHEST, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
			}
			catch (Exception ex)
			{
				Console.WriteLine("TriggerEvent: TransmitClientEvent failed:");
				Console.WriteLine(ex.Message);
			}
		}

		public bool QueryPending { get; set; }

		public bool RegisterDataToSimConnect(SimConnect simconnect)
		{
			// A missing element or a failed element registration gives false; Receive is
			// registered here but never polled below.
			return (RequestType == RequestType.Assignment || RequestType == RequestType.DataMsg || RequestType == RequestType.Receive) && DataElement != null && (DataElement as FSimClientDataElement).RegisterDataToSimConnect(simconnect, eDef);
		}

		public void RequestDataFromSimConnect(SimConnect simconnect)
		{
			if (RequestType != RequestType.Assignment && RequestType != RequestType.DataMsg)
			{
				return;
			}
			// Called before the pending check, so the interval keeps counting down while a reply
			// is awaited.
			bool pollDue = DecAndTestInterval();
			if (!QueryPending && pollDue)
			{
				try
				{
					simconnect?.RequestDataOnSimObjectType(eRequest, eDef, 0U, SIMCONNECT_SIMOBJECT_TYPE.USER);
					// without a connection nothing was sent, so no reply is awaited
					QueryPending = simconnect != null;
				}
				catch
				{
					// Clearing the flag after a failure lets the next due poll retry.
					QueryPending = false;
				}
			}
		}

		public void GetDataFromSimConnect(SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE data)
		{
			if (RequestType != RequestType.Assignment && RequestType != RequestType.DataMsg)
			{
				return;
			}
			if (DataElement == null)
			{
				return;
			}
			(DataElement as FSimClientDataElement).GetDataFromSimConnect(data);
			// Only a processed reply frees the request for its next poll.
			QueryPending = false;
		}

		public void SendDataToSimConnect(SimConnect simconnect)
		{
			// DataMsg is both polled and written back, whereas Reply is only written.
			if (RequestType != RequestType.DataMsg && RequestType != RequestType.Reply)
			{
				return;
			}
			if (DataElement == null)
			{
				return;
			}
			(DataElement as FSimClientDataElement).SendDataToSimConnect(simconnect, eDef);
		}
	}
}
