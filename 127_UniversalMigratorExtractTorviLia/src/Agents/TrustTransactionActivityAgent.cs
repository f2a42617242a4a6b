namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Turns one trust entry of a matter into a ledger activity under the matter. An entry may have no
/// transaction; then it points at none.
/// </summary>
internal class TrustTransactionActivityAgent : Agent<TrustTransactionActivity, Include_Any>
{
	public required Include_GlActivity Include_GlActivity { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustTransactionActivity Input, QueryExtractorInputContext InputContext)
	{
		if (Include_GlActivity.IsEnabled())
		{
			var MatterId = GetMatterId(Input.MatterId);

			yield return new Frame<GlActivityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId($"{Input.Id.Matter_Id}", $"{Input.Id.Transaction_Id}", Input.Id.RunningTotal),
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					// A withdrawal is negative, a deposit positive.
					Amount = Input.Amount ?? 0m,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
					Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					GlTransaction = { Id = Input.Transaction_Id is { } TransactionId ? $"{TransactionId}" : "" },
				}
			}.Create();
		}
	}
}
