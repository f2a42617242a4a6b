// Stand-in for the client of the legacy product's licence service (the service that hands out a
// licence and the connection texts of its databases). That service is not in this repository and
// is not rebuilt: this stand-in always refuses, so no licence and no database connection come from
// it.
namespace UniversalMigrator.Extract.ValmeRa.Agents;

/// <summary>
/// A licence that the licence service would answer with; the stand-in never gives one.
/// </summary>
internal sealed record LicenseJson;

/// <summary>
/// The body of a licence request; its text is not in this repository.
/// </summary>
internal static class TestCodeBody
{
	public static string Create() => string.Empty;
}

/// <summary>
/// The licence service client. Every call refuses.
/// </summary>
internal sealed class LicenseApiClient
{
	public required LicenseShard Shard { get; init; }

	public Task<LicenseJson> GetLicenseAsync(string AccessToken, CancellationToken Token = default)
		=> throw Refused();

	/// <summary>
	/// No licence: the service refuses every request.
	/// </summary>
	public Task<LicenseJson?> TryGetLicenseAsync(string Request, CancellationToken Token = default)
		=> Task.FromResult<LicenseJson?>(null);

	public string GetMasterDbConnectionString(LicenseJson? License)
		=> throw Refused();

	public IAsyncEnumerable<ChildDatabase> ListChildDbsAsync(LicenseJson? License, CancellationToken Token = default)
		=> throw Refused();

	private UnauthorizedAccessException Refused()
		=> new($"The licence service at {Shard.LicenseHost.HostName} refuses: no licence is had.");
}
