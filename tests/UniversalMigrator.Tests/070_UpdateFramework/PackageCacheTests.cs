/*
 * Exercises the update client's acquire, deploy and detect steps against files in a temporary
 * folder, with file URIs serving as mirrors and config sources. Mirror writes the bytes and
 * returns a content entry whose hash, unless given, is their SHA1 in uppercase hex. Package and
 * Updates wrap entries into a package with id App and an optional-updates result. Each test gets
 * its own root, deleted on dispose.
 */
using System.Security.Cryptography;
using UpdateFramework;
using UpdateFramework.Acquire;
using UpdateFramework.Acquire.Results;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Deploy;
using UpdateFramework.Deploy.Results;
using UpdateFramework.Detect;
using UpdateFramework.Detect.Results;

namespace UniversalMigrator.Tests.UpdateFramework;

public sealed class PackageCacheTests : IDisposable
{
	readonly string Root = Directory.CreateTempSubdirectory("update-").FullName;

	/// <summary>
	/// The delete is recursive, so cached versions and mirror files go with the root.
	/// </summary>
	public void Dispose() => Directory.Delete(Root, true);

	/// <summary>A local file offered as a mirror, with the SHA1 the config gives for it.</summary>
	ContentJson Mirror(string Name, byte[] Content, string? Hash = null)
	{
		// The class is spelled out because the local being declared is itself named Path.
		var Path = System.IO.Path.Combine(Root, Name);
		File.WriteAllBytes(Path, Content);
		// AbsoluteUri gives a file URI, so the acquirer reads the mirror straight from disk.
		return new() { Uri = new Uri(Path).AbsoluteUri, Hash = Hash ?? Convert.ToHexString(SHA1.HashData(Content)) };
	}

	static PackageJson Package(string Version, params ContentJson[] Mirrors) => new()
	{
		Id = "App",
		Release = new() { Version = new(Version) },
		ContentMirrors = [.. Mirrors],
	};

	static UpdatesExistResult Updates(PackageJson Package) => new OptionalUpdatesExistResult { Updates = [Package] };

	[Fact]
	public async Task Acquire_DownloadsIntoTheVersionFolder_ThenServesFromCache_AndDeploysToCache()
	{
		var Content = "package"u8.ToArray();
		var Update = Package("1.2.3", Mirror("Bad.bin", Content, Hash: "00"), Mirror("Good.bin", Content));
		var Acquire = new AcquirePackageSilently(new SilentPackageCacheRoot(Path.Combine(Root, "Cache")));

		// The mirror whose hash does not match is passed over.
		var First = Assert.IsType<PackageAcquiredFromUriResult>(await Acquire.AcquirePackageAsync(Updates(Update)));
		// The chosen URI is the second entry, the one whose computed hash matches.
		Assert.Equal(Update.ContentMirrors[1], First.Uri);
		// The version folder is named after the version with -unknown appended, under Cache and
		// the package id.
		Assert.Equal(Path.Combine(Root, "Cache", "App", "1.2.3-unknown"), First.Cache.RootPath);
		Assert.Equal(Content, File.ReadAllBytes(First.Cache.ContentPath));

		// The same call made again finds the content already cached and returns the cache result
		// instead.
		var Second = Assert.IsType<PackageAcquiredFromCacheResult>(await Acquire.AcquirePackageAsync(Updates(Update)));
		Assert.Equal(First.Cache.ContentPath, Second.Cache.ContentPath);

		// Deploying to the Cache location leaves the content in place, so the deployed path is the
		// cache's own content path.
		var Deployed = Assert.IsType<UpdateDeployedResult>(await new DeployPackageSilently().DeployPackageAsync(Second, InstallLocation.Cache));
		Assert.Equal([InstallLocation.Cache], Deployed.Locations);
		Assert.Equal(Second.Cache.ContentPath, Deployed.Paths[InstallLocation.Cache]);
	}

	[Fact]
	public async Task Acquire_FailsWhenNoMirrorMatchesItsHash()
	{
		var Update = Package("1.0", Mirror("Bad.bin", [1, 2, 3], Hash: "00"));
		var Acquire = new AcquirePackageSilently(new SilentPackageCacheRoot(Path.Combine(Root, "Cache")));

		// The failure comes back as a result holding the exception rather than being thrown.
		var Result = Assert.IsType<ExceptionResult>(await Acquire.AcquirePackageAsync(Updates(Update)));
		Assert.IsType<UnableToAcquirePackageException>(Result.Exception);
	}

	[Fact]
	public void ListVersionCaches_OrdersByVersion_NewestFirst()
	{
		var Cache = new SilentPackageCacheRoot(Root).GetPackageCache("App");
		foreach (var Version in new[] { "1.9", "1.10", "1.2" })
			Directory.CreateDirectory(Cache.GetVersionCache(Package(Version)).RootPath);

		// Versions are compared as values: as text 1.9 would sort above 1.10.
		Assert.Equal(["1.10", "1.9", "1.2"], Cache.ListVersionCaches().Select(x => $"{x.Version}"));
		// A package never cached has no folder yet, and no versions.
		Assert.Empty(new SilentPackageCacheRoot(Root).GetPackageCache("Other").ListVersionCaches());
	}

	/// <summary>
	/// The current release is 1.0, so 0.9 and 1.0 are dropped. With 2.0 optional, everything newer
	/// comes back: 3.0, 2.0, 1.5. With 2.0 mandatory, the list stops at 2.0, so 1.5 is dropped and
	/// the result becomes required. The misspelled mode counts as mandatory too.
	/// </summary>
	[Theory]
	[InlineData("Optional", typeof(OptionalUpdatesExistResult), "3.0,2.0,1.5")]
	[InlineData("Mandatory", typeof(RequiredUpdatesExistResult), "3.0,2.0")]
	[InlineData("Manditory", typeof(RequiredUpdatesExistResult), "3.0,2.0")]
	public async Task CheckForUpdates_KeepsNewerReleases_NewestFirst_FromTheMandatoryOneUp(string ModeOf2, Type Expected, string Versions)
	{
		PackageJson Release(string Version, string Mode) => Package(Version) with
		{
			Architectures = [Architecture.Any],
			Distribution = new() { Enabled = true, Rate = 100, Mode = Mode },
		};
		var Config = ConfigurationJson.From(Release("0.9", "Optional"), Release("1.0", "Optional"), Release("1.5", "Optional"), Release("2.0", ModeOf2), Release("3.0", "Optional"));
		var Source = Mirror("updateconfig.json", System.Text.Encoding.UTF8.GetBytes(ConfiguredJsonSerializers.Configuration.Serialize(Config)), Hash: "");
		var This = Package("1.0") with { ConfigSources = [Source] };
		var Filter = new DefaultPackageFilter { Package_Id = "App", Distribution_Enabled = true, Distribution_Rate = 50, Architectures = null };

		var Result = await new DetectUpdateSilently().CheckForUpdatesAsync(This, Filter);

		Assert.IsType(Expected, Result);
		Assert.Equal(Versions, string.Join(",", ((UpdatesExistResult)Result).Updates.Select(x => $"{x.Release.Version}")));
	}
}
