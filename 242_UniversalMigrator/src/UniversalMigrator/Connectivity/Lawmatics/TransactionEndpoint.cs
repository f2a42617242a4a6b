namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for transactions.
	/// </summary>
	public class TransactionEndpoint : Endpoint<TransactionJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			return "transactions";
		}
	}
}
