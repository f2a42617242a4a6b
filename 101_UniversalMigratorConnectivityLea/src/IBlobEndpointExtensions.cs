/*
 * Downloads blobs into temporary files for the firm named in the current access token. Candidate
 * extensions are tried in order until one yields content, and failures are swallowed so the next
 * candidate is tried.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class IBlobEndpointExtensions
{
	/// <summary>
	/// Yields the single file found by TryDownloadAnyAsync, or null when every extension failed or
	/// returned nothing.
	/// </summary>
	public static async Task<TemporaryFile?> TryDownloadAsync(this IBlobEndpoint This, string DocumentVersionId,
		IEnumerable<string> PotentialExtensions)
			=> (await This.TryDownloadAnyAsync(DocumentVersionId, PotentialExtensions)).Values.FirstOrDefault();

	public static async Task<ImmutableDictionary<string, TemporaryFile>> TryDownloadAnyAsync(this IBlobEndpoint This,
		string DocumentVersionId, IEnumerable<string> PotentialExtensions)
	{
		// Keys ignore case so lookups by extension match however the caller spells it.
		Dictionary<string, TemporaryFile> tret = new(StringComparer.InvariantCultureIgnoreCase);
		// Blank extensions are skipped; a null result or an exception moves on to the next
		// extension.
		foreach (string Extension in PotentialExtensions.WhereIsNotBlank())
		{
			try
			{
				if (await This.DownloadAsync(DocumentVersionId, Extension)
				is { } x)
				{
					tret[Extension] = x;
					// Stops at the first success, so the result never holds more than one entry.
					break;
				}
			}
			catch (Exception by)
			{
				by.Ignore();
			}
		}
		return tret.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
	}

	public static Task<TemporaryFile?> DownloadAsync(this IBlobEndpoint This, string RelativePath, string Extension)
	{
		// Path and extension are combined by JoinDot after blanks are dropped, so a blank
		// extension leaves the path alone.
		string Location
			= new List<string?>
			{
				RelativePath,
				Extension
			}
			.WhereIsNotBlank().JoinDot();
		return This.DownloadAsync(Location);
	}

	public static async Task<TemporaryFile?> DownloadAsync(this IBlobEndpoint This, string RelativePath)
	{
		TemporaryFile? ret = null;
		Guid FirmId = This.ApiClient.GetAccessToken().FirmId;
		FileRequest Request = new()
		{
			RelativePath = RelativePath,
			FirmGuid = FirmId
		};
		// A null stream leaves the result null; otherwise the content is copied into a fresh
		// temporary file.
		if ((await This.DownloadAsync(Request)).GetStream()
		is { } x)
		{
			ret = TemporaryFile.Create();
			using TemporaryFileStream tfs = ret.OpenWrite();
			await x.CopyToAsync(tfs);
		}
		return ret;
	}
}
