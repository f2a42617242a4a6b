/*
 * Turns each TimeEntry into a time activity packet and, when enabled, nine custom field value
 * packets, streamed out as objects. Both parts are produced only when Include_TimeActivity
 * includes the entry's transaction, so a field value is never emitted for an entry whose time
 * activity was skipped. Field values point back to the time activity through its id and the time
 * activity packet table, which ties the two blocks together.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class TimeActivityAgent : Agent<TimeEntry, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	public required Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntry Input, QueryExtractorInputContext InputContext)
	{
		var TimeActivityId = GetTimeActivityId(Input.Id);
		var PacketTable = MigrationDbContextTables.TimeActivityPacket;
		// The converted transaction id is used both as the include filter and as the invoice link
		// on the packet.
		var TransactionId = GetTransactionId(Input.TransactionId);

		//  Time

		if (Include_TimeActivity.Includes_Invoice(TransactionId))
		{
			// The matter id and its packet table are picked by FirstValidOrBlank from a single
			// candidate pair, then combined into the polymorphic parent.
			var (MatterId, MatterPacket) = new[] { (GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket) }.FirstValidOrBlank();
			var TotalHours = Input.DurationBilledHours;
			var Hourly = Input.RateBill;
			// Billed duration in hours times the bill rate; for example 1 hour 30 minutes at 200
			// gives 1.5 × 200 = 300, stored below as the total override.
			var Fixed = (decimal)TotalHours.TotalHours * Hourly;

			var Frame = new Frame<TimeActivityPacket>();
			Frame.Original.Id = TimeActivityId;
			Frame.Original.Description = Input.Description;
			Frame.Original.Date = Input.Date.WithTimeZone(TargetTimeZone.Value);
			Frame.Original.Duration = Input.DurationBilledHours;
			Frame.Original.HourlyRate = Input.RateBill;
			Frame.Original.Total.Override = Fixed;
			Frame.Original.Parent = PolymorphicIds.From(MatterId, MatterPacket);
			Frame.Original.ArInvoice.Id = TransactionId;
			Frame.Original.TimeActivityTemplate.Id = GetTimeActivityTemplateId(Input.TemplateId);
			Frame.Original.User.Id = GetUserId(Input.TimeKeeperId);
			Frame.Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);

			var Created = Frame
				.WithMeta(Input, TargetTimeZone)
				.Create();
			yield return Created;
		}

		//  TimeEntry: Flag 1,2,3; Tax 1,2,3; Other 1,2,3

		if (Include_TimeActivityCustomFieldValue.IsEnabled() && Include_TimeActivity.Includes_Invoice(TransactionId))
		{
			// Each pair couples a field definition default with the entry's raw value wrapped as a
			// string value, giving nine fields per entry.
			var Values = new[]
			{
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag1, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Flag1) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag2, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Flag2) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Flag3, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Flag3) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax1, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Tax1) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax2, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Tax2) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Tax3, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Tax3) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Other1, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Other1) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Other2, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Other2) ),
				( CustomFieldDefinitionDefaults.Custom_TimeEntry_Other3, CustomFieldValuePacket.StringValue(Input.Custom_TimeEntry_Other3) )
			};

			foreach (var (C, Value) in Values)
			{
				var DefinitionId = GetCustomFieldDefinitionId(C.Table, C.Field);
				// Prefixing the definition id onto the time activity id gives each of the nine
				// values of one entry its own record id.
				var RecordId = Frame.PrefixId(DefinitionId, TimeActivityId);

				var FieldFrame = new Frame<CustomFieldValuePacket>();
				FieldFrame.Original.Id = RecordId;
				FieldFrame.Original.Value = Value;
				FieldFrame.Original.Parent = PolymorphicIds.From(TimeActivityId, PacketTable);
				FieldFrame.Original.CustomFieldDefinition.Id = DefinitionId;

				var CreatedField = FieldFrame
					.WithMeta(Input, TargetTimeZone)
					.CreateIfValid();
				yield return CreatedField;
			}
		}
	}
}
