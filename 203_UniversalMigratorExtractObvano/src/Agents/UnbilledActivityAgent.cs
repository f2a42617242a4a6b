/*
 * Turns one unbilled activity record into a fee-time packet or an expense packet, depending on the
 * record's activity type. Each packet kind is emitted only when its include option is on, and both
 * options default to off. Identifiers the source omits are replaced with generated ones. The
 * parent link is picked from the matter and client candidates in that order. The serialized source
 * record is attached to whichever frame is produced.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents;

internal class UnbilledActivityAgent : Agent<UnbilledActivityJson, Include_Any>
{
	public required Include_TimeActivity_Unbilled     Include_TimeActivity_Unbilled     { protected get; init; }
	public required Include_ExpenseActivity_Unbilled  Include_ExpenseActivity_Unbilled  { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(UnbilledActivityJson Input, QueryExtractorInputContext InputContext)
	{
		// The id is taken once, so whichever packet is emitted keeps the same identity.
		var id         = Input.Id ?? Generate.Id();
		var type       = ActivityTypes.Parse(Input.Types?.Type);
		// Serialized once up front and shared by both possible frames.
		var sourceJson = Serialize(Input);

		var reference          = $"{Input.EntryNumber}";
		var activityDate       = Input.Activity?.WithOffset();
		var description        = Input.Description   ?? Generate.Id();
		var total              = Input.Total.GetValueOrDefault();

		var rate              = Input.Rate.GetValueOrDefault();
		// Hours become a TimeSpan, so 1.5 hours gives 90 minutes; a missing value gives zero.
		var duration          = TimeSpan.FromHours(Input.Hours.GetValueOrDefault());

		var user               = Input.User?.Id      ?? Generate.Id();
		var matterId           = Input.Matters?.Id   ?? Generate.Id();
		var clientId           = Input.Client?.Id    ?? Generate.Id();

		// The matter is offered before the contact, so it takes precedence when both qualify.
		var (parent, parentRef) = PolymorphicIds.FirstValidOrBlank([(matterId, MigrationDbContextTables.MatterPacket), (clientId, MigrationDbContextTables.ContactPacket)]);

		var sourceDate         = Input.Created;

		// The type holds one value, so at most one of the two frames is yielded per input, and
		// types other than fee or cost yield nothing.
		if (Include_TimeActivity_Unbilled.IsEnabled(Default: false) && type is ActivityType.Fee)
		{
			yield return new Frame<TimeActivityPacket>
			{
				Original =
				{
					Id                  = id,
					ReferenceCode       = reference,
					Description         = description,
					Date                = activityDate,
					Duration            = duration,
					HourlyRate          = rate,
					Total               = { Override = total },
					Parent              = PolymorphicIds.From(parent, parentRef),
					User                = { Id = user },
					Created             = { At = sourceDate },
				},
				Source = { Content = sourceJson },
			}.Create();
		}

		// Expense packets get no duration or hourly rate, unlike the time branch above.
		if (Include_ExpenseActivity_Unbilled.IsEnabled(Default: false) && type is ActivityType.Cost)
		{
			yield return new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Id                  = id,
					ReferenceCode       = reference,
					Description         = description,
					Date                = activityDate,
					Total               = { Override = total },
					Parent              = PolymorphicIds.From(parent, parentRef),
					User                = { Id = user },
					Created             = { At = sourceDate },
				},
				Source = { Content = sourceJson },
			}.Create();
		}
	}
}
