/*
 * Turns a server result into a ContentPackage. Listed files are downloaded, optionally expanded
 * from ZIPs, and kept only where item discovery recognizes them. Inline XML is used only when no
 * files are listed.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class IContentPackageEndpointExtensions
{
	/// <summary>
	/// The Guid is formatted as a string and handed to the string-id overload.
	/// </summary>
	public static Task<ContentPackage> GetAsync(this IContentPackageEndpoint This, RequestResult Files,
		SyncDataType ExpectedType = SyncDataType.Unknown, Guid Id = default, bool RecurseZipContents = true)
		=> This.GetAsync(Files, ExpectedType, $"{Id}", RecurseZipContents);

	/// <summary>
	///     Bundle up the response FROM the server into a package.
	///     Result may have files OR xml, do files first.
	///     RecurseZipContents indicates if we should recurse into ZIP files.
	/// </summary>
	public static async Task<ContentPackage> GetAsync(this IContentPackageEndpoint This, RequestResult? Files,
		SyncDataType ExpectedType = SyncDataType.Unknown, string? Id = null, bool RecurseZipContents = true)
	{
		ContentPackage ret = ContentPackages.None;
		// Files take precedence over XML. A null result, no files and blank XML all give
		// ContentPackages.None.
		if (Files?.ResultFiles is { Length: > 0 } FileLocations)
		{
			ret = await This.GetAsync(FileLocations, RecurseZipContents);
		}
		else if (Files?.ResultXml is { } xml && xml.IsNotBlank())
			ret = ContentPackages.CreateFromXml(ExpectedType, Id, xml);
		return ret;
	}

	public static async Task<ContentPackage> GetAsync(this IContentPackageEndpoint This,
		IEnumerable<DataFile>? Files, bool RecurseZipContents = true)
	{
		// A null sequence yields an empty location list, and so an empty package.
		List<string> FileLocations = Files.EmptyIfNull().Select(x => x.Location).ToList();
		return await This.GetAsync(FileLocations, RecurseZipContents);
	}

	public static async Task<ContentPackage> GetAsync(this IContentPackageEndpoint This,
		IEnumerable<string> Files, bool RecurseZipContents = true)
	{
		// Locations differing only in case collapse into one entry.
		Dictionary<string, TemporaryFile> tret = new(StringComparer.InvariantCultureIgnoreCase);
		foreach (string item in Files.EmptyIfNull())
		{
			// Downloads that return null are skipped silently.
			if (await This.ApiClient.FileBlob.DownloadAsync(item) is { } content)
				if (RecurseZipContents)
				{
					// Archive contents are expanded under names derived from the location, then
					// merged into the collected files.
					ImmutableDictionary<string, TemporaryFile> zipped
						= content.RecurseZipContents(item);
					tret.Set(zipped);
				}
				else
				{
					tret[item] = content;
				}
		}
		List<ContentPackageItem> MemoryRet = new();
		// Items for which Discover returns null are dropped from the package.
		foreach (KeyValuePair<string, TemporaryFile> kvp in tret)
			if (ContentPackageItems.Create(kvp.Value, kvp.Key).Discover()
			is { } item)
				MemoryRet.Add(item);
		// The array is wrapped directly as the immutable backing store, without building a second
		// copy.
		return new ContentPackage
		{
			Items = ImmutableCollectionsMarshal.AsImmutableArray(MemoryRet.ToArray())
		};
	}
}
