/*
 * Discovers updates by crawling configuration sources, starting from the current package's own
 * sources and following only packages the filter accepts. CheckForUpdatesAsync then keeps packages
 * newer than the current one and sorts them newest first. If any of them is mandatory, the result
 * is a required update; otherwise it is optional.
 */
using System.Collections.Immutable;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Detect.Results;
using UpdateFramework.Helpers;

namespace UpdateFramework.Detect;

public class DetectUpdateSilently : DetectUpdate
{
	public override async IAsyncEnumerable<KeyValuePair<string, ConfigurationJson>> GetConfigurationsAsync(PackageJson ThisPackage, PackageFilter Filter)
	{
		// Source URIs are compared case-insensitively, so each source is read at most once and
		// sources that reference each other cannot loop forever.
		var visited = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

		var configsToRead = new HashSet<ContentJson>();
		configsToRead.Add(ThisPackage.ConfigSources);

		foreach(var uri in configsToRead.GetConsumingEnumerableFirst())
		{
			if(!visited.Add(uri.Uri))
				continue;

			// A source that yields no configuration (null) is skipped, and the rest of the crawl
			// continues.
			if(await ContentReader.TryGetJsonAsync<ConfigurationJson>(uri, ConfiguredJsonSerializers.Configuration) is not {} config)
				continue;

			// Only packages that pass the filter contribute further sources to read.
			var newSources = Filter.Matches(config.Packages).SelectMany(x => x.ConfigSources).ToList();
			configsToRead.Add(newSources);
			yield return KeyValuePair.Create(uri.Uri, config);
		}
	}

	public override async Task<ResultBase> CheckForUpdatesAsync(CheckForUpdatesArgs Args)
	{
		var ThisPackage = Args.Package;
		var Filter = Args.Filter;
		try
		{
			var availablePackages = await GetPackagesAsync(ThisPackage, Filter).ToListAsync();

			availablePackages = availablePackages
				.Where(x => x.Release.Version > ThisPackage.Release.Version)
				.OrderByDescending(x => x.Release.Version)
				.ToList();

			if(availablePackages.Count == 0)
				return new NoUpdatesExistResult();

			// Both the current and the old text for mandatory mode are accepted.
			var MandatoryVersion = availablePackages
				.Where(x => x.Distribution.Mode.AsText().Equals(DistributionMode.Mandatory, DistributionMode.Mandatory_OLD))
				.OrderByDescending(x => x.Release.Version)
				.Select(x => x.Release.Version)
				.FirstOrDefault();

			// Example: current 1.0, available 1.1 optional, 1.2 mandatory and 1.3 optional gives a
			// required result of [1.3, 1.2]; 1.1 is dropped because it is older than the newest
			// mandatory release.
			if(MandatoryVersion != null)
			{
				availablePackages = availablePackages
					.Where(x => x.Release.Version >= MandatoryVersion)
					.ToList();

				return new RequiredUpdatesExistResult() { Updates = ImmutableList.Create(availablePackages.ToArray()) };
			}

			return new OptionalUpdatesExistResult() { Updates = ImmutableList.Create(availablePackages.ToArray()) };
		}
		catch(Exception ex)
		{
			// Any failure, including one during the crawl, is returned as a result instead of
			// being thrown.
			return new ExceptionResult(ex);
		}
	}
}
