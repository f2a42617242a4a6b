namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for postal addresses.
	/// </summary>
	public class PostalAddressEndpoint : Endpoint<PostalAddressJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			// Resource path for postal addresses.
			return "postal_addresses";
		}
	}
}
