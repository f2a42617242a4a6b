/*
 * Produces a fixed set of six calendar-entry custom field definitions as extracted items, rather
 * than reading them from the API. GetItemsAsync builds them only when the calendar-entry custom
 * field option is enabled, and ConvertItemAsync then passes each item on unchanged. If the option
 * is off, the agent yields nothing.
 */
namespace UniversalMigrator.Extract.Calendly.Agents;

// The agents' string table is Support.StringDecoder; this agent names it under CalendarFields.
using CalendarFields = Support;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		// Nothing is awaited here, so this line only makes the method a valid async iterator.
		await Task.CompletedTask;

		// Each input item becomes exactly one output item, with no conversion.
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		await Task.CompletedTask;

		// When the option is not enabled, the sequence ends with no items.
		if (this.Include_CalendarEntryCustomFieldDefinition.IsEnabled(false))
		{
			(string CustomFieldDefinitionParent, string CustomFieldDefinitionCode, string CustomFieldDefinitionKind)[] additionalCustomFieldDefinitions =
			[
				(MigrationDbContextTables.CalendarEntryPacket, CalendarFields.StringDecoder.LookupText25(), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.CalendarEntryPacket, CalendarFields.StringDecoder.LookupText26(), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.CalendarEntryPacket, CalendarFields.StringDecoder.LookupText27(), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.CalendarEntryPacket, CalendarFields.StringDecoder.LookupText28(), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.CalendarEntryPacket, CalendarFields.StringDecoder.LookupText29(), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.CalendarEntryPacket, CalendarFields.StringDecoder.LookupText30(), CustomFieldDefinitionPacketKind.TextLine)
			];

			// All six entries share the CalendarEntryPacket parent and the TextLine kind, and each
			// one yields a separate packet.
			foreach ((string CustomFieldDefinitionGroupCode, string CustomFieldDefinitionCode, string CustomFieldDefinitionKind) in additionalCustomFieldDefinitions)
			{
				Frame<CustomFieldDefinitionPacket> calendarEntryCustomFieldDefinition = new();

				// The Id is built from the parent table name and the field code through
				// Frame.AggregateId.
				calendarEntryCustomFieldDefinition.Original.Id = Frame.AggregateId(CustomFieldDefinitionGroupCode, CustomFieldDefinitionCode);
				calendarEntryCustomFieldDefinition.Original.Kind = CustomFieldDefinitionKind;
				// The field code also serves as the subject.
				calendarEntryCustomFieldDefinition.Original.Subject = CustomFieldDefinitionCode;
				calendarEntryCustomFieldDefinition.Original.Parent.Type = CustomFieldDefinitionGroupCode;

				// The packet built in Original is turned into the yielded item here.
				yield return calendarEntryCustomFieldDefinition.Create();
			}
		}
	}
}
