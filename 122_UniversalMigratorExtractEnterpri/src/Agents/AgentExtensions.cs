using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EnterpriseAddressBook.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Agents
{
	internal static class AgentExtensions
	{
		/// <summary>
		/// Writes the row's creation and change stamps onto the frame, in the target time zone, with
		/// the users who made them.
		/// </summary>
		public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, AuditRecord Input, Target_TimeZone_Resolved TargetTimeZone) where TPacket : Packet, new()
		{
			This.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
			This.Original.Created.By = PolymorphicIds.FromUser(Input.Created_By?.ToString());
			This.Original.Updated.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);
			This.Original.Updated.By = PolymorphicIds.FromUser(Input.Updated_By?.ToString());
			return This;
		}
	}
}
