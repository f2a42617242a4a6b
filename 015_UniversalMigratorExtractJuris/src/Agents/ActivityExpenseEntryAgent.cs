/*
 * Turns each legacy expense entry, billed or unbilled, into one expense activity packet frame. The
 * two empty subclasses only bind an entry type and its include option to the shared generic
 * converter. That converter chooses a status and an invoice reference from the input's runtime
 * type, builds a composite id and maps the entry fields.
 */
#nullable disable
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

internal class ActivityExpenseEntryAgent_Billed
	: ActivityExpenseEntryAgent<Legacy.ActivityExpenseEntry_Billed, Include_ExpenseActivity_Billed>
{
}

internal class ActivityExpenseEntryAgent_Unbilled
	: ActivityExpenseEntryAgent<Legacy.ActivityExpenseEntry_Unbilled, Include_ExpenseActivity_Unbilled>
{
}

internal abstract class ActivityExpenseEntryAgent<TData, TOptions>
	: Agents.Agent<TData, TOptions>
	where TData : Legacy.ActivityExpenseEntry
	where TOptions : class
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TData Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// These are the defaults used when the input is neither subtype, and both start from the
		// same EntryType slot.
		string matterBillReference = this.Source.EntryType[1];
		string billStatus = this.Source.EntryType[1];

		if(Input is Legacy.ActivityExpenseEntry_Billed ae)
		{
			billStatus = this.Source.EntryType[0];
			// Billed entries point at their invoice through an id built from the matter and the
			// bill.
			matterBillReference = Legacy.Ledger.MatterBillId(ae.MatterId, ae.BillId);
		}
		else if(Input is Legacy.ActivityExpenseEntry_Unbilled)
		{
			billStatus = this.Source.EntryType[2];
			matterBillReference = this.Source.EntryType[1];
		}

		// The id is aggregated from status, matter, batch, activity, bill and record number. A
		// null activity id is replaced by EntryType[1], so the list always has six parts.
		string id = Frame.AggregateId(
		[
			billStatus,
			$"{Input.MatterId}",
			$"{Input.BatchNumber}",
			Input.ExpenseActivityId ?? this.Source.EntryType[1],
			$"{Input.BillId}",
			$"{Input.RecordNumber}",
		]);

		// Date and Created.At both come from the local date converted to the target time zone,
		// which means TargetTimeZone.Value is read for every entry.
		var expenseActivity = new Frame<ExpenseActivityPacket>
		{
			Original =
			{
				Id = id,
				Description = Input.Description,
				Date = Input.Date_Local.WithTimeZone(this.TargetTimeZone.Value),
				Total =
				{
					Override = Input.Total,
				},
				Unit =
				{
					Rate = Input.UnitPrice,
					Count = Input.Units,
				},
				Parent = $"{Input.MatterId}".From(MigrationDbContextTables.MatterPacket),
				ArInvoice =
				{
					Id = matterBillReference,
				},
				ExpenseActivityTemplate =
				{
					Id = Input.ExpenseActivityId,
				},
				User =
				{
					Id = $"{Input.UserId}",
				},
				Created =
				{
					At = Input.Date_Local.WithTimeZone(this.TargetTimeZone.Value),
				},
			},
		}.Create();

		yield return expenseActivity;
	}
}
