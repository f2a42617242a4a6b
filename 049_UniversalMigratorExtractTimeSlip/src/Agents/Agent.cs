/*
 * Base for the TimeSlips extractor agents. Each subclass streams every record of its own type from
 * the legacy database, and the resulting items go to QueryExtractorAgent. The class also holds the
 * shared rules for turning legacy values into target ids, packet statuses and custom-field packet
 * types, so that all agents produce matching values.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// This is required at construction, but only subclasses can read it.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// The token is passed straight to the database listing, so cancelling stops the stream of
	/// rows.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(
		CancellationToken Token)
		=> LegacyDb.ListAsync<TData>(Token);
	protected static string CustomField_NickName1 { get; } = @"NICKKNAME1";
	protected static string CustomField_NickName2 { get; } = @"NICKNAME2";
	protected static string CustomField_FullName { get; } = @"FULLNAME";
	protected static string CustomField_InReferenceTo { get; } = @"INREF";
	/// <summary>
	/// The index is formatted as text and combined with the packet type by Frame.AggregateId.
	/// </summary>
	protected static string GetCustomFieldGroupId(
		long GroupIndex,
		string Type)
		=> Frame.AggregateId($"{GroupIndex}", Type);
	protected static string GetCustomFieldDefinitionId(
		long FieldIndex,
		string Type)
		=> Frame.AggregateId($"{FieldIndex}", Type);
	/// <summary>
	/// A parent type that matches no case gets an empty array, so it is given no packet types.
	/// </summary>
	protected static ImmutableArray<string> GetCustomFieldDefinitionTypes(
		CustomFieldDefinitionParentType Input)
		=> Input switch
		{
			CustomFieldDefinitionParentType.User => GetCustomFieldDefinitionTypes_User,
			CustomFieldDefinitionParentType.Contact => GetCustomFieldDefinitionTypes_Contact,
			CustomFieldDefinitionParentType.Activity => GetCustomFieldDefinitionTypes_Activity,
			_ => ImmutableArray<string>.Empty,
		};
	protected static ImmutableArray<string> GetCustomFieldDefinitionTypes_User { get; }
		= [MigrationDbContextTables.UserPacket];
	protected static ImmutableArray<string> GetCustomFieldDefinitionTypes_Contact { get; }
		= [MigrationDbContextTables.ContactPacket, MigrationDbContextTables.MatterPacket];
	protected static ImmutableArray<string> GetCustomFieldDefinitionTypes_Activity { get; }
		= [MigrationDbContextTables.TimeActivityPacket, MigrationDbContextTables.ExpenseActivityPacket, MigrationDbContextTables.FeeActivityPacket];
	/// <summary>
	/// Only Open and Deleted keep their meaning. Every other converter result becomes Closed.
	/// </summary>
	protected static PacketStatus GetPacketStatusFromClassification(
		long? Classification)
		=> ClassificationConverter.From(Classification) switch
		{
			ClassificationStatus.Open => PacketStatus.Open,
			ClassificationStatus.Deleted => PacketStatus.Deleted,
			_ => PacketStatus.Closed,
		};
	protected static string GetContactId(
		long? Id)
		=> Frame.PrefixId($"Contact-", Id);
	/// <summary>
	/// Unlike contact ids, client ids carry no prefix. A null Id interpolates to an empty string.
	/// </summary>
	protected static string GetClientId(
		long? Id)
		=> $"{Id}";
}
