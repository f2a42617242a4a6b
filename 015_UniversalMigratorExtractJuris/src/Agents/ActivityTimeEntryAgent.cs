/*
 * Base for agents that turn legacy time entries into a TimeActivityPacket and one
 * ActivityTagRelatedEntityPacket per distinct tag, each gated by its own include option. The
 * ledger key chosen by the entry's concrete type feeds the time activity id, which also keys the
 * tag links, so both outputs agree even when only one is enabled.
 */
using static System.DateTimeExtensions;
using static System.StringExtensions;
using UniversalMigrator.Extract.Juris.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Agents;


namespace UniversalMigrator.Extract.Juris.Agents;


/// <summary>
/// The third type parameter is the include option that gates the time activity itself.
/// </summary>
internal abstract class ActivityTimeEntryAgent<TData, TOptions, IInclude_TimeActivity_Status>
	:
	Agent<
		TData,
		TOptions>
	where
		TData : ActivityTimeEntry
	where
		TOptions : class
	where
		IInclude_TimeActivity_Status : IncludeEngineOption
{
	public required IInclude_TimeActivity_Status Include_TimeActivity_Status
	{
		protected get; init;
	}

	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity
	{
		protected get; init;
	}


	protected override async IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		var LedgerArArchiveKey = IArTransactionsLedgerArchiveAgent.Id.NullOrEmpty();
		var LedgerArArchiveDataKey = IArTransactionsLedgerArchiveDataAgent.Id.NullOrEmpty();

		// Billed entries point ArInvoice at the matter's bill via Ledger.MatterBillId; unbilled
		// entries change only the ledger key and keep the default invoice key.
		if (Input is ActivityTimeEntry_Billed Billed)
		{
			LedgerArArchiveKey = ITimeBillingLedgerArchiveAgent.Id;
			LedgerArArchiveDataKey = Ledger.MatterBillId(Billed.MatterId, Billed.BillId);
		}
		else if (Input is ActivityTimeEntry_Unbilled Unbilled)
		{
			LedgerArArchiveKey = IUnbilledTransactionsLedgerArchiveAgent.Id;
			LedgerArArchiveDataKey = IArTransactionsLedgerArchiveDataAgent.Id.NullOrEmpty();
		}

		// The ledger key is part of the aggregate, so identical matter, batch, user, bill and
		// record values still give different ids for billed and unbilled entries.
		var TimeActivityId =
			Frame.AggregateId(
					LedgerArArchiveKey,
					$"{Input.MatterId}",
					$"{Input.BatchNumber}",
					$"{Input.UserId}",
					$"{Input.BillId}",
					$"{Input.RecordNumber}");

		var TableId = MigrationDbContextTables.TimeActivityPacket;

		if (Include_TimeActivity_Status.IsEnabled())
		{
			yield return
				new Frame<TimeActivityPacket>
				{
					Original =
					{
						Id = TimeActivityId,
						Description = Input.Description,
						Date = Input.Date_Local.WithTimeZone(TargetTimeZone.Value),
						Duration = Input.Hours_To_Bill,
						HourlyRate = Input.Rate,
						IsBillable = Input.Billable,
						Total = { Override = Input.Total },
						Parent = PolymorphicIds.From((string)$"{Input.MatterId}", MigrationDbContextTables.MatterPacket)!,
						ArInvoice = { Id = LedgerArArchiveDataKey },
						User = { Id = (string)$"{Input.UserId}" },
						Created = { At = Input.Date_Local.WithTimeZone(TargetTimeZone.Value) },
					},
				}.Create();
		}

		if (Include_ActivityTagRelatedTimeActivity.IsEnabled())
		{
			// Blank tag ids are dropped and the set removes duplicates, so two tags mapping to one
			// id give a single link, and two blank tags give none.
			foreach (var ActivityTagId in new[] { GetActivityTag1Id(Input.ActivityTag1), GetActivityTag2Id(Input.ActivityTag2) }.WhereIsNotBlank().ToHashSet())
			{
				yield return
					new Frame<ActivityTagRelatedEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(TimeActivityId, ActivityTagId),
							ActivityTag = { Id = ActivityTagId },
							RelatedTo = PolymorphicIds.From(TimeActivityId, TableId)!,
						},
					}.Create();
			}
		}
	}
}
