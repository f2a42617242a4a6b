/*
 * Base for agents that stream legacy records of one type and turn them into migration data.
 * GetItemsAsync pulls every TData row straight from LegacyDb. The static helpers build target ids
 * from legacy keys, so agents that reference the same legacy entity produce the same id. LegacyDb
 * and TargetTimeZone must be supplied at construction, and only subclasses can read them.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

internal abstract class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, UniversalMigrator.Agents.NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Public init with a protected getter means callers set the database once, and only derived
	/// agents can query it.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	protected static string CustomField_CaseAlert { get; } = "CaseAlert";
	protected static string CustomField_Reporting1 { get; } = "Reporting1";
	protected static string CustomField_RiskStatus { get; } = "RiskStatus";

	/// <summary>
	/// Does no filtering here, so a subclass that needs a subset must filter later in its pipeline.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		return LegacyDb.ListAsync<TData>(Token);
	}

	/// <summary>
	/// Scopes the field number under its practice area. A null FieldId interpolates to an empty
	/// string, so the id then carries only the practice area part.
	/// </summary>
	protected static string GetMatterCustomFieldDefinitionId(string PracticeAreaId, long? FieldId) => Frame.PrefixId(MigrationDbContextTablePrefix.MatterCustomFieldDefinitionPrefix, PracticeAreaId, $"{FieldId}");
	protected static string GetPracticeAreaId(string Id) => Frame.PrefixId(MigrationDbContextTablePrefix.PracticeArea, Id);
	protected static string GetClientId(string Id) => Frame.PrefixId(MigrationDbContextTablePrefix.Client, Id);

	protected static string GetTimeActivityDraftId(long? Id) => Frame.PrefixId(MigrationDbContextTablePrefix.TimeActivityDraft, Id);
	protected static string GetTimeActivityFinalId(long? Id) => Frame.PrefixId(MigrationDbContextTablePrefix.FinalTimeActivity, Id);

	/// <summary>
	/// Matters and matter stages are keyed by reference code through AggregateId rather than
	/// PrefixId, so any agent holding the same code resolves to the same packet.
	/// </summary>
	protected static string GetMatterId(string MatterReferenceCode) => Frame.AggregateId(MigrationDbContextTables.MatterPacket, MatterReferenceCode);
	protected static string GetContactItemAddressId(long? Id) => Frame.PrefixId(MigrationDbContextTablePrefix.ContactItemAddress, Id);
	protected static string GetContactId(long? Id) => Frame.PrefixId(MigrationDbContextTablePrefix.Contact, Id);
	protected static string GetContactPostalAddressId(long? Id) => Frame.PrefixId(MigrationDbContextTablePrefix.ContactPostalAddress, Id);

	protected static string GetMatterStageId(string PracticeAreaId, string MatterStageReferenceCode) => Frame.AggregateId(MigrationDbContextTables.MatterStagePacket, PracticeAreaId, MatterStageReferenceCode);

	protected static string GetUserId(string Id) => Frame.PrefixId(MigrationDbContextTablePrefix.User, Id);
	protected static string GetFeeEarnerId(long? Id) => Frame.PrefixId(MigrationDbContextTablePrefix.FeeEarner, Id);

	protected static string GetDocumentCategoryId(long? Id) => Frame.PrefixId(MigrationDbContextTablePrefix.DocumentCategory, Id);
	/// <summary>
	/// A blank gender falls back to UnknownOrUndisclosed. Any other value becomes a Gender
	/// aggregate id under the contact packet, one per distinct gender string.
	/// </summary>
	protected static string GetGenderId(string Gender)
	{
		var genderId = LegacyGenderId.UnknownOrUndisclosed;
		if (Gender.IsNotBlank())
		{
			genderId = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, Gender);
		}
		return genderId;
	}
}
