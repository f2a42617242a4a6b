/*
 * Ties the shared custom field definition view to a single record type. Each subclass overrides
 * only GetRecordType, returning one RecordTypes constant for calendar entries, tasks, activities,
 * contacts or matters. The value readers in ResolvedCustomFields take these concrete view types as
 * constructor arguments, so each reader is paired with exactly one record type.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.TimeMatters.Extensions;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extract.TimeMatters.Legacy.Entities;
using CustomFieldDefinition = UniversalMigrator.Extract.TimeMatters.Legacy.CustomFieldDefinition;
namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// The returned record type is the only thing that differs between these views, so adding a record
/// kind means adding one subclass here and a matching value reader.
/// </summary>
internal class CalendarEntryCustomFieldDefinitionView : CustomFieldDefinitionView
{
	protected override string GetRecordType()
	{
		return RecordTypes.CalendarEntry;
	}
}

internal class TaskEntryCustomFieldDefinitionView : CustomFieldDefinitionView
{
	protected override string GetRecordType()
	{
		return RecordTypes.TaskEntry;
	}
}

internal class ActivityCustomFieldDefinitionView : CustomFieldDefinitionView
{
	protected override string GetRecordType()
	{
		return RecordTypes.Activity;
	}
}

internal class ContactCustomFieldDefinitionView : CustomFieldDefinitionView
{
	protected override string GetRecordType()
	{
		return RecordTypes.Contact;
	}
}

internal class MatterCustomFieldDefinitionView : CustomFieldDefinitionView
{
	protected override string GetRecordType()
	{
		return RecordTypes.Matter;
	}
}
