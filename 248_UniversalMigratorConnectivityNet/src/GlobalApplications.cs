/*
 * Builds four fixed application sets, one per static property, each holding one Application per
 * production shard in the same seven-shard order. Within a set, every entry shares the set's name,
 * redirect address and scope string, and only the shard changes. Callers take a set and use
 * GlobalApplication.ForShard to pick the entry whose shard host matches.
 */
using System.Web;



namespace UniversalMigrator.Connectivity.NetDocuments;






public static class GlobalApplications
{
	/// <summary>
	/// Each initializer runs once when the class is first used, so every read returns the same
	/// GlobalApplication instance. These initializers read the Shards values.
	/// </summary>
	public static GlobalApplication NdImportNew { get; } = CreateNdImportNew();
	public static GlobalApplication NdOffice { get; } = CreateNdOffice();
	public static GlobalApplication PeltaVik { get; } = CreatePeltaVik();
	public static GlobalApplication WebBrowser { get; } = CreateWebBrowser();


	private static GlobalApplication CreateNdImportNew()
	{
		const string name = "NdImportNew";
		string r_uri = @"https://cloudapp.example/";
		// JoinSpace turns the scope array into the single Scopes string shared by every entry of
		// this set. Here the array holds one element, the all-scope value.
		string scopes = new[] { OAuthScopes.All }.JoinSpace();

		// One entry per production shard. The order of these lines does not matter by itself,
		// because the array below fixes the order that ForShard scans.
		Application n_na = new() { Name = name, Shard = Shards.Production.NA, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application n_eu = new() { Name = name, Shard = Shards.Production.EU, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application n_au = new() { Name = name, Shard = Shards.Production.AU, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application n_do = new() { Name = name, Shard = Shards.Production.DUCOT, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application n_ca = new() { Name = name, Shard = Shards.Production.CA, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application n_dg = new() { Name = name, Shard = Shards.Production.DE, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application n_us = new() { Name = name, Shard = Shards.Production.USGOV, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };


		// The collection expression builds the ImmutableArray in the order NA, EU, AU, DUCOT, CA,
		// DE, USGOV. A shard left out here can never be found by ForShard for this set.
		return new() { Name = name, Applications = [ n_na, n_eu, n_au, n_do, n_ca, n_dg, n_us ] };
	}


	private static GlobalApplication CreateNdOffice()
	{
		const string name = "NdOffice";
		// The redirect comes from a shared constant rather than a literal, unlike the other sets
		// with a redirect.
		string r_uri = ApplicationRedirectUris.LocalhostSlash;
		// Four named scopes replace the all-scope value, so this set's Scopes string lists read,
		// edit, organize and document-delete access only.
		string scopes = new[] { OAuthScopes.Read, OAuthScopes.Edit, OAuthScopes.Organize, OAuthScopes.Document_Delete }.JoinSpace();

		Application a_na = new() { Name = name, Shard = Shards.Production.NA, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application a_eu = new() { Name = name, Shard = Shards.Production.EU, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application a_au = new() { Name = name, Shard = Shards.Production.AU, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application a_do = new() { Name = name, Shard = Shards.Production.DUCOT, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application a_ca = new() { Name = name, Shard = Shards.Production.CA, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application a_dg = new() { Name = name, Shard = Shards.Production.DE, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application a_us = new() { Name = name, Shard = Shards.Production.USGOV, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };


		// Same seven-shard order as the other sets, so a lookup by host finds the matching entry
		// in each set.
		return new() { Name = name, Applications = [ a_na, a_eu, a_au, a_do, a_ca, a_dg, a_us ] };
	}


	private static GlobalApplication CreatePeltaVik()
	{
		const string name = "PeltaVik";
		// The redirect address carries an explicit port and a path. Every entry in this set uses
		// it unchanged.
		string r_uri = @"https://toolkit.example:3000/Login";
		// Like NdImportNew, this set requests the single all-scope value.
		string scopes = new[] { OAuthScopes.All }.JoinSpace();

		Application t_na = new() { Name = name, Shard = Shards.Production.NA, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application t_eu = new() { Name = name, Shard = Shards.Production.EU, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application t_au = new() { Name = name, Shard = Shards.Production.AU, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application t_do = new() { Name = name, Shard = Shards.Production.DUCOT, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application t_ca = new() { Name = name, Shard = Shards.Production.CA, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application t_dg = new() { Name = name, Shard = Shards.Production.DE, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };
		Application t_us = new() { Name = name, Shard = Shards.Production.USGOV, Key = "<client-id>", Secret = "<client-secret>", RedirectUri = r_uri, Scopes = scopes };


		return new() { Name = name, Applications = [ t_na, t_eu, t_au, t_do, t_ca, t_dg, t_us ] };
	}


	private static GlobalApplication CreateWebBrowser()
	{
		const string name = "Web Browser";
		// Key, secret, redirect address and scopes are all empty for this set. Its entries
		// therefore carry only a name and a shard.
		string c_id = String.Empty;
		string c_secret = String.Empty;
		string r_uri = String.Empty;
		string m_scopes = String.Empty;

		Application d_na = new() { Name = name, Shard = Shards.Production.NA, Key = c_id, Secret = c_secret, RedirectUri = r_uri, Scopes = m_scopes };
		Application d_eu = new() { Name = name, Shard = Shards.Production.EU, Key = c_id, Secret = c_secret, RedirectUri = r_uri, Scopes = m_scopes };
		Application d_au = new() { Name = name, Shard = Shards.Production.AU, Key = c_id, Secret = c_secret, RedirectUri = r_uri, Scopes = m_scopes };
		Application d_do = new() { Name = name, Shard = Shards.Production.DUCOT, Key = c_id, Secret = c_secret, RedirectUri = r_uri, Scopes = m_scopes };
		Application d_ca = new() { Name = name, Shard = Shards.Production.CA, Key = c_id, Secret = c_secret, RedirectUri = r_uri, Scopes = m_scopes };
		Application d_dg = new() { Name = name, Shard = Shards.Production.DE, Key = c_id, Secret = c_secret, RedirectUri = r_uri, Scopes = m_scopes };
		Application d_us = new() { Name = name, Shard = Shards.Production.USGOV, Key = c_id, Secret = c_secret, RedirectUri = r_uri, Scopes = m_scopes };


		// The same seven shards as the other sets, so ForShard resolves a host here exactly as it
		// does elsewhere.
		return new() { Name = name, Applications = [ d_na, d_eu, d_au, d_do, d_ca, d_dg, d_us ] };
	}
}
