/*
 * Helpers for building SimpleLaw requests: one stamps a frame's identity, status, timestamps and
 * user ids onto a request record, the other maps packet address locations to API locations.
 */
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw
{
	internal static class AgentExtensions
	{
		/// <summary>
		/// Each change goes through a non-destructive `with` copy of the base record, then a cast
		/// back to TRequest. Status is active only for PacketStatus.Active. Creator and updater ids
		/// are set only when the Users map gives a non-blank value, so an unmapped user leaves the
		/// request's existing id.
		/// </summary>
		public static TRequest WithMeta<TRequest, TPacket>(this TRequest This, Frame<TPacket> Input, Map_Id_To_Result<UserPacket, string> Users)
			where TRequest : BaseRequestJson
			where TPacket : Packet, new()
		{
			var Output = (BaseRequestJson)This with
			{
				LegacyId = Input.Id,
				Status = Input.Final.Status == PacketStatus.Active ? ActiveStatus.active : ActiveStatus.inactive,
				Created_At = Input.Final.Created.At,
				Updated_At = Input.Final.Updated.At,
			} as TRequest;

			var Created_By_Id = Users.Id_To_Value.TryGetValue(Input.Final.Created.By.Id);
			var Updated_By_Id = Users.Id_To_Value.TryGetValue(Input.Final.Updated.By.Id);

			if (Created_By_Id.IsNotBlank())
				Output = (BaseRequestJson)Output! with { Created_By_Id = Created_By_Id } as TRequest;

			if (Updated_By_Id.IsNotBlank())
				Output = (BaseRequestJson)Output! with { Updated_By_Id = Updated_By_Id } as TRequest;

			return Output!;
		}

		/// <summary>
		/// Any location not listed, including values added later, maps to Unknown.
		/// </summary>
		public static AddressLocation ToAddressLocation(this AddressPacketLocation This) => This switch
		{
			AddressPacketLocation.Work => AddressLocation.Work,
			AddressPacketLocation.Home => AddressLocation.Home,
			AddressPacketLocation.Other => AddressLocation.Other,
			AddressPacketLocation.Billing => AddressLocation.Billing,
			_ => AddressLocation.Unknown,
		};
	}
}
