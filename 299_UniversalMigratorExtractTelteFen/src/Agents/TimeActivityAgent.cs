/*
 * Turns one legacy time activity into at most one time-entry packet, and only when its invoice
 * passes the TimeActivity include filter. The entry's parent is picked from its matter id and its
 * contact id, with the matter offered first. Missing duration, rate and total become zero.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

class TimeActivityAgent : Agent<TimeActivity, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivity Input, QueryExtractorInputContext InputContext)
	{
		string TimeEntryId = GetTimeEntryId(Input.Id);

		// When the invoice is not included, the item yields nothing at all.
		if (Include_TimeActivity.Includes_Invoice(Input.Invoice_Id))
		{
			var (ParentId, ParentType) = PolymorphicIds.FirstValidOrBlank
			(
				(Input.Matter_Id.ToString(), MigrationDbContextTables.MatterPacket),
				(Input.Contact_Id.ToString(), MigrationDbContextTables.ContactPacket)
			);

			// An inactive activity is written as Locked rather than Active, and the stored total
			// goes into Override.
			yield return new Frame<TimeActivityPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Locked,
					Id = TimeEntryId,
					Description = Input.Description,
					Date = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
					Duration = Input.Duration ?? TimeSpan.Zero,
					HourlyRate = Input.Hourly_Rate ?? 0,
					Total = { Override = Input.Total ?? 0 },
					Parent = PolymorphicIds.From(ParentId, ParentType),
					ArInvoice = { Id = Input.Invoice_Id },
				}
			}.WithMeta(Input, TargetTimeZone).Create();
		}
	}
}
