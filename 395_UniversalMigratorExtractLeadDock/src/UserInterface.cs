// Stands in for the desktop resource table (UserInterface/Properties/Resources.resx) that the
// localizer reads its agent names from; the table is not in this repository.
namespace UniversalMigrator.Extract.LeadDocket.UserInterface.Properties;

internal static class Resources
{
	public static string ApiClientAuthenticationAgent => "API Client Authentication";

	public static string ApiClientInfoAgent => "Get API Client Information";

	public static string UserAgent => "Users";
}
