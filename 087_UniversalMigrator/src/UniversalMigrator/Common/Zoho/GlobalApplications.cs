using Framework.Connectivity;

namespace UniversalMigrator.Common.Zoho;

public static class GlobalApplications
{
	public static Connectivity.Zoho.GlobalApplication UniversalMigrator { get; }

	static GlobalApplications()
	{
		// Every shard's application signs in through the default OAuth proxy's redirect URI.
		string RedirectUriString = OAuthProxy.ProxyHosts.Default.RedirectUri;
		ImmutableArray<string> Scopes = [
			ZohoScopes.WorkDrive.Teams.Read,
			ZohoScopes.WorkDrive.Users.Read,
			ZohoScopes.WorkDrive.Workspaces.All,
			ZohoScopes.WorkDrive.Workspaces.Read,
			ZohoScopes.WorkDrive.Files.Create,
			ZohoScopes.WorkDrive.Files.Read,
			ZohoScopes.WorkDrive.Files.Copy,
			ZohoScopes.WorkDrive.Files.CollaborationInvite,
			ZohoScopes.ZOHO_FILES.Files.READ,
			ZohoScopes.ZohoSheet.Dataertigation.CREATE,
			ZohoScopes.ZohoSheet.Dataertigation.READ,
			ZohoScopes.ZohoSheet.Workbook.READ,
			ZohoScopes.ZohoSheet.Worksheet.READ,
			ZohoScopes.ZohoSheet.Worksheet.UPDATE,
			ZohoScopes.ZohoSheet.ToSupport.FILE_IMPORT,
			ZohoScopes.ZohoSheet.ToSupport.DUPLICATE_SHEET,
			ZohoScopes.ZohoSheet.ToSupport.RENDER];

		// Builds the application set once in the static constructor. One template gets the scopes,
		// redirect URI, name, key and secret, and is then copied once for each shard. Every copy
		// therefore shares the same name, key, secret and scopes, and differs only in Shard.
		string Name = Shards.NewName;
		Connectivity.Zoho.Application Global = new()
		{
			Shard = Connectivity.Zoho.Shards.None,
			Name = Name,
			Key = ApplicationKey.NewZohoKey,
			Secret = ApplicationSecret.NewZohoSecret,
			RedirectUri = RedirectUriString,
			Scopes = Scopes,
		};

		// Each `with` copies the template and changes only Shard; the template's Shards.None value
		// appears only if Shards.All contains it.
		ImmutableArray<Connectivity.Zoho.Application> Applications = [.. Connectivity.Zoho.Shards.All.Select(x => Global with { Shard = x })];

		UniversalMigrator = new()
		{
			Name = Name,
			Applications = Applications,
		};
	}
}
