namespace UniversalMigrator.Connectivity.Lawmatics
{
	/// <summary>
	/// Provides api access for phone numbers.
	/// </summary>
	public class PhoneNumberEndpoint : Endpoint<PhoneAddressJson>
	{
		/// <inheritdoc/>
		protected override string UriFragment()
		{
			// Typed with PhoneAddressJson although the path is phone_numbers.
			return "phone_numbers";
		}
	}
}
