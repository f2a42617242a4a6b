/*
 * Endpoint for the email_addresses resource, adding only its URI fragment.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
	public class EmailAddressEndpoint : Endpoint<EmailAddressJson>
	{
		protected override string UriFragment()
		{
			return "email_addresses";
		}
	}
}
