/*
 * Fills the audit fields of a frame's original packet from a legacy audit record. Creator and
 * updater ids are mapped through the account lookup, and both timestamps are given the resolved
 * target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class MetaResolver : AsyncInitializer
{
	public required Target_TimeZone_Resolved TimeZone { protected get; init; }
	public required AccountCache_ByUserName Accounts { protected get; init; }
	
	/// <summary>
	/// Each user id prefers the Id of the first account found for the source value, then the raw
	/// source value, then DefaultId(). Timestamps stay null when Source or its field is null. The
	/// same frame is returned so calls can be chained.
	/// </summary>
	public Frame<TPacket> WithMeta<TPacket>(Frame<TPacket> This, AuditRecord? Source)
	where TPacket : Packet, new()
	{
		This.Original.Created.By = PolymorphicIds.FromUser(Accounts.ByIds.TryGetValue(Source?.Created_By).FirstOrDefault()?.Id ?? Source?.Created_By ?? DefaultId());
		This.Original.Updated.By = PolymorphicIds.FromUser(Accounts.ByIds.TryGetValue(Source?.Updated_By).FirstOrDefault()?.Id ?? Source?.Updated_By ?? DefaultId());
		This.Original.Created.At = Source?.Created_At?.WithTimeZone(TimeZone.Value);
		This.Original.Updated.At = Source?.Updated_At?.WithTimeZone(TimeZone.Value);
		
		return This;
	}
}
