/*
 * Turns each time-entry record from the cached time activity query into a migration packet,
 * choosing a fee packet for flat-fee entries and a time packet for all others. Both packet kinds
 * share the same id, description, matter parent, invoice, template and user mapping, and each is
 * emitted only when its include filter accepts the entry's invoice id. After the main packet,
 * custom field value packets for the same entry are streamed from the same call.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required Include_FeeActivity  Include_FeeActivity  { protected get; init; }

	public required Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { protected get; init; }
	public required Include_FeeActivityCustomFieldValue  Include_FeeActivityCustomFieldValue  { protected get; init; }

	public required TimeActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext)
	{
		var Id    = GetTimeEntryId(Input.Id);
		// A missing or unparseable rate becomes 0, so later amounts fall to zero rather than
		// failing.
		var Rate  = Input.Rate.Parse().AsDecimal().TryGetValue() ?? 0;
		// Missing hours count as zero, which gives a zero duration and a zero total on time
		// packets.
		var Hours = Input.Hours ?? 0;

		string Description = Input.Description.Coalesce();
		bool   IsBillable  = Input.Billable;
		string InvoiceId   = GetInvoiceId(Input);
		// A null Flat_Fee falls into the time table name here, matching the time activity branch
		// below.
		string TableName   = Input.Flat_Fee is true ? MigrationDbContextTables.FeeActivityPacket : MigrationDbContextTables.TimeActivityPacket;

		// Only an explicit true selects the fee branch; false and null both produce a time packet.
		if (Input.Flat_Fee is true)
		{
			// Flat-fee entries are filtered by their invoice id alone; when the filter rejects it,
			// no fee packet is yielded, but custom fields below may still be.
			if (Include_FeeActivity.Includes_Invoice(InvoiceId))
				yield return new Frame<FeeActivityPacket>
				             {
					             Original =
					             {
						             Id          = Id,
						             Description = Description,
						             Date        = Input.Entry_Date,
						             IsBillable  = IsBillable,
						             Total =
						             {
							             Override = Rate,
						             },
						             Parent = PolymorphicIds.From(GetMatterId(Input.Case?.Id), MigrationDbContextTables.MatterPacket),
						             ArInvoice =
						             {
							             Id = InvoiceId,
						             },
						             FeeActivityTemplate =
						             {
							             Id = Input.Activity_Name ?? "Uncategorized",
						             },
						             User =
						             {
							             Id = GetUserId(Input.Staff?.Id),
						             },
					             },
					             Source =
					             {
						             Content  = Serialize(Input),
						             View_Url = GetViewUrl(Input),
					             },
				             }.WithMeta(Input)
				             .Create();
		}
		else
		{
			// Same invoice-based gate as the fee branch, but checked against the time activity
			// filter.
			if (Include_TimeActivity.Includes_Invoice(InvoiceId))
			{
				// The total is derived here rather than taken from the source, e.g. rate 150 and
				// hours 1.5 give 225.
				decimal TotalAmount = Rate * Hours;

				yield return new Frame<TimeActivityPacket>
				             {
					             Original =
					             {
						             Id          = Id,
						             Description = Description,
						             Date        = Input.Entry_Date,
						             Duration    = TimeSpan.FromHours((double)Hours),
						             HourlyRate  = Rate,
						             IsBillable  = IsBillable,
						             Total =
						             {
							             Override = TotalAmount,
						             },
						             Parent = PolymorphicIds.From(GetMatterId(Input.Case?.Id), MigrationDbContextTables.MatterPacket),
						             ArInvoice =
						             {
							             Id = InvoiceId,
						             },
						             TimeActivityTemplate =
						             {
							             Id = Input.Activity_Name ?? "Uncategorized",
						             },
						             User =
						             {
							             Id = GetUserId(Input.Staff?.Id),
						             },
					             },
					             Source =
					             {
						             Content = Serialize(Input),
					             },
				             }.WithMeta(Input)
				             .Create();
			}
		}

		// This check depends only on the table name chosen above, not on the invoice filters, and
		// either filter accepting that table is enough.
		if (Include_TimeActivityCustomFieldValue.Includes_Parent(TableName) || Include_FeeActivityCustomFieldValue.Includes_Parent(TableName))
		{
			// Custom field packets are keyed by the same entry id and table name as the main
			// packet so they can link back to it.
			await foreach (var Item in GetCustomFieldValuePacketsAsync(Id, TableName, Input).DefaultAwait())
				yield return Item;
		}
	}

	/// <summary>
	/// Items are read straight from the injected cache query.
	/// </summary>
	protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
