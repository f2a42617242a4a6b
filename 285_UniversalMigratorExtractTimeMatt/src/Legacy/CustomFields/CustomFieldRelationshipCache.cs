/*
 * Caches, for each primary record type, the custom-field links from records to contacts. The
 * abstract base reads the related entities of one primary type against contacts from the legacy
 * database, drops any that have no field, and keys each by primary id and field. Each subclass
 * only supplies its primary record type. LegacyDb must be set before values are read, because the
 * listing goes through it.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// Contacts that a record's custom fields point at, keyed by the record id and the property id of
/// the field.
/// </summary>
internal abstract class CustomFieldRelationshipCache : AsyncDictionary<(string, long?), RelatedEntity>
{
	/// <summary>
	/// The creator of the cache sets this value; the protected getter keeps it readable only to the
	/// cache and its subclasses.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }

	protected abstract string GetPrimaryRecordType();

	protected override (string, long?) GetId(RelatedEntity Input) => (Input.PrimaryId, Input.Field);

	protected override IAsyncEnumerable<RelatedEntity> GetValuesAsync() => LegacyDb.ListRelatedEntityAsync(GetPrimaryRecordType(), RecordTypes.Contact).Where(x => x.Field is not null);
}

internal class ActivityCustomFieldToContactRelationshipCache : CustomFieldRelationshipCache
{
	protected override string GetPrimaryRecordType() => RecordTypes.Activity;
}

internal class CalendarEntryCustomFieldToContactRelationshipCache : CustomFieldRelationshipCache
{
	protected override string GetPrimaryRecordType() => RecordTypes.CalendarEntry;
}

internal class ContactCustomFieldToContactRelationshipCache : CustomFieldRelationshipCache
{
	protected override string GetPrimaryRecordType() => RecordTypes.Contact;
}

internal class MatterCustomFieldToContactRelationshipCache : CustomFieldRelationshipCache
{
	protected override string GetPrimaryRecordType() => RecordTypes.Matter;
}

internal class TaskEntryCustomFieldToContactRelationshipCache : CustomFieldRelationshipCache
{
	protected override string GetPrimaryRecordType() => RecordTypes.TaskEntry;
}
