/*
 * Turns each legacy time entry into a time-activity packet, yielding at most one frame per entry
 * and none when time activities are excluded or the entry is of the Bill type. Text, duration and
 * total are merged from the entry's recorded and billed fields before the frame is built.
 */
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents
{
	internal class TimeEntryAgent : Agent<TimeEntry, Include_Any>
	{
		public required Include_TimeActivity Include_TimeActivity { protected get; init; }
		public required MatterArchivedCache ArchivedMatters { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntry Input, QueryExtractorInputContext InputContext)
		{
			var Id = GetTimeEntryId(Input.Id);

			if (Include_TimeActivity.IsEnabled() && Input.TimeEntryType is not TimeEntryType.Bill)
			{
				// Blank narratives are dropped and repeats collapsed before joining, so narratives
				// "Call", "", "Call" give just "Call".
				var Description = new[] { Input.Narrative_1, Input.Narrative_2, Input.Narrative_3 }
					.WhereIsNotBlank()
					.Distinct()
					.JoinLine();

				// The larger of the recorded and billed values is kept, for duration and for total
				// override alike.
				var Duration = ((ReadOnlySpan<TimeSpan?>)new TimeSpan?[] { Input.Duration, Input.DurationBilled }).Max();
				var Total = ((ReadOnlySpan<decimal?>)new decimal?[] { Input.Total_Override, Input.Total_OverrideBilled }).Max();

				// A write-off keeps its duration but carries a zero total.
				if (Input.TimeEntryType is TimeEntryType.WriteOff)
				{
					Total = 0;
				}

				var (ParentType, ParentId) = GetParent(Input.ContactId, Input.MatterNumber, ArchivedMatters);

				yield return new Frame<Storage.TimeActivityPacket>
				{
					Original =
					{
						Id = Id,
						Description = Description,
						Date = Input.Date,
						Duration = Duration.GetValueOrDefault(),
						HourlyRate = Input.HourlyRate.GetValueOrDefault(),
						Total = { Override = Total.GetValueOrDefault() },
						Parent = PolymorphicIds.From(ParentType, ParentId),
						ArInvoice = { Id = Input.InvoiceId },
						TimeActivityTemplate = { Id = GetTimeEntryTemplateId(Input.TimeEntryTemplateId) },
						User = { Id = GetUserId(Input.TimeKeeperUserId) },
						Created =
						{
							At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser(GetUserId(Input.CreatedByUserId))
						}
					}
				}.Create();
			}
		}
	}
}
