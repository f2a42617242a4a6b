/*
 * Turns each time entry from the time-activity query into at most one time-activity packet, with
 * its matter as parent, linked to its invoice, activity template and user, and carrying the
 * serialized input as source. The include option decides from the entry's invoice id whether the
 * packet is emitted at all.
 */
namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	public required TimeActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input,
		QueryExtractorInputContext InputContext)
	{
		var Id = Input.Id ?? ApplicationHelpers.GetMagicId();
		// Entries without an invoice are unbilled: no invoice id, as the expense and fee agents take them.
		var InvoiceId = Input.Invoice_Id ?? "";

		if (Include_TimeActivity.Includes_Invoice(InvoiceId))
		{
			// Timestamp is read as a millisecond count, so 5400000 becomes 1 hour 30 minutes.
			var Duration = TimeSpan.FromMilliseconds(Input.Timestamp);
			
			var TimeActivity = new Frame<TimeActivityPacket>
			{
				Original =
				{
					Id = Id,
					Description = Input.Description.Coalesce(),
					Date = Input.Date,
					Duration = Duration,
					HourlyRate = Input.Rate.GetValueOrDefault(),
					IsBillable = Input.Is_Non_Billable == false,
					Total =
					{
						Override = Input.Total.GetValueOrDefault(),
					},
					Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
					ArInvoice =
					{
						Id = InvoiceId,
					},
					TimeActivityTemplate =
					{
						Id = Input.Activity_Id ?? ""
					},
					User =
					{
						Id = $"{Input.User_Id}"
					},
					Created =
					{
						At = Input.Created_At,
						By = $"{Input.Created_By}".FromUser()
					},
					Updated =
					{
						At = Input.Updated_At,
					},
				},
				Source =
				{
					Content = Serialize(Input),
				}
			}.Create();

			yield return TimeActivity;
		}
	}

	protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
