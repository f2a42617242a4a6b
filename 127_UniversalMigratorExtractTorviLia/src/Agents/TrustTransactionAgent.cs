namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Turns one bank or trust account transaction into a ledger transaction; the activities of the
/// matters point at it by its number.
/// </summary>
internal class TrustTransactionAgent : Agent<TrustTransaction, Include_Any>
{
	public required Include_GlTransaction Include_GlTransaction { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustTransaction Input, QueryExtractorInputContext InputContext)
	{
		if (Include_GlTransaction.IsEnabled())
		{
			yield return new Frame<GlTransactionPacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
				},
				Source =
				{
					Content = SerializeToString(Input)
				}
			}.Create();
		}
	}
}
