/*
 * Exposes two redirect URI values read from shared static text resources.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class ApplicationRedirectUris
{
	public
		static
		string
		Localhost
	{
		get;
	} = NetDocumentsStaticText.RedirectUrilocalhost;

	public
		static
		string
		LocalhostSlash
	{
		get;
	} = NetDocumentsStaticText.RedirectUrilocalhostAndSlash;
}
