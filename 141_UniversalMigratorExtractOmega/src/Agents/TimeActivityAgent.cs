/*
 * Converts a time activity into one time-activity packet per invoice it is linked to. When tag
 * relations are enabled, it also emits packets that link the task-code and activity-code tags to
 * each time-activity packet. Invoice ids come from a cache keyed by activity id. An unlinked
 * activity falls back to a single placeholder invoice id. A packet is yielded only when the
 * include filter accepts its invoice id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class TimeActivityAgent : Agent<TimeActivity, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

	public required UserCache_ByFixedMatterId MatterLookupCache { protected get; init; }

	public required InvoiceRelatedTimeActivityCache_ByTimeActivityId Cache { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(TimeActivity Input, QueryExtractorInputContext InputContext)
	{
		// Filled from the cache first; it stays empty only when the activity has no invoice link.
		List<string> invoicesEnumerator = [];

		foreach (var item in Cache.ByIds[Input.Id])
			invoicesEnumerator.Add($"{item.InvoiceId}");

		if (invoicesEnumerator.IsEmpty())
		{
			// Any status other than New or WrittenOff gets the placeholder prefixed with the
			// status name, so different statuses yield distinct invoice ids.
			if (Input.ActivityEntryStatus is not (ActivityStatus.New or ActivityStatus.WrittenOff))
			{
				var activity_Billed_Id = Frame.PrefixId($"{Input.ActivityEntryStatus}", Activity_BilledNoInvoiceId);

				invoicesEnumerator.Add(activity_Billed_Id);
			}
			else
			{
				invoicesEnumerator.Add(Activity_BilledNoInvoiceId);
			}
		}

		foreach (var invoice in invoicesEnumerator)
		{
			// The id is built from both the activity and the invoice, so an activity split over
			// several invoices yields separate packet ids.
			var Id = GetTimeActivityId(Input.Id, invoice);

			var include_rel_activity = Include_TimeActivity.Includes_Invoice(invoice);

			if (include_rel_activity)
			{
				// Deleted rows and written-off entries are both marked Deleted. Every other entry
				// is Open.
				yield return new Frame<TimeActivityPacket>
				{
					Original =
					{
						Status = Input.IsDeleted
							? PacketStatus.Deleted
							: Input.ActivityEntryStatus is ActivityStatus.WrittenOff ? PacketStatus.Deleted : PacketStatus.Open,
						Id = Id,
						Subject = Input.Subject,
						Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
						Duration = Input.Duration,
						HourlyRate = Input.HourlyRate,
						IsBillable = !Input.Non_Billable,
						Total = { Override = Input.Total_Override },
						Parent = PolymorphicIds.From(GetMatterId_ByFixedMatterId(Input.FixedMatterId, MatterLookupCache), MigrationDbContextTables.MatterPacket),
						ArInvoice = { Id = invoice },
						TimeActivityTemplate = { Id = $"{Input.TimeActivityTemplateId}" },
						User = { Id = GetAttorneyId(Input.AttorneyId) },
					},
					Source =
					{
						Content = SerializeToString(Input),
					},
				}.Create();

				// The first condition is already true inside this block, so only the tag switch
				// decides.
				if (include_rel_activity && Include_ActivityTagRelatedTimeActivity.IsEnabled())
				{
					string[] unrelatedActivityTags = [GetTagTaskCodeId(Input.TaskCode), GetTagActivityCodeId(Input.ActivityCode),];

					foreach (var activityTagId in unrelatedActivityTags)
					{
						yield return new Frame<ActivityTagRelatedEntityPacket>
						{
							Original =
							{
								Id = Frame.PrefixId(Id, activityTagId),
								ActivityTag = { Id = activityTagId },
								RelatedTo = PolymorphicIds.From(Id, MigrationDbContextTables.TimeActivityPacket),
							},
						}
						.CreateIfValid();
					}
				}
			}
		}
	}
}
