/*
 * Maps one package's releases to folders under its root, one folder per version and architecture
 * set, and lists the versions already stored there. Folder names join the version and an
 * architecture segment with a dash, and ListVersionCaches parses the version back out of each
 * name. Both directions end in the same GetVersionCache overload, which places the config and
 * package files inside the folder.
 */
using System.Collections.Immutable;
using System.IO;
using System.Text.Json;
using UpdateFramework.Data;

namespace UpdateFramework.Acquire;

public class SilentPackageCache : PackageCache
{
	protected string Root { get; }

	public SilentPackageCache(string Root, string PackageId) : base(PackageId)
	{
		this.Root = Root;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Root);
	}

	private string GetVersionPathRoot(PackageJson Package)
	{
		return this.GetVersionPathRoot(Package.Release.Version, Package.Architectures);
	}

	private string GetVersionPathRoot(Version Version, ImmutableHashSet<string> Architectures)
	{
		// An empty set falls back to Architecture.NotSpecified, and null names become empty. Names
		// are lowercased and sorted, so {X64, Arm64} and {arm64, x64} yield the same segment and
		// therefore the same folder.
		var ArchitectureSegment = (Architectures.IsEmpty
			                          ? Architecture.NotSpecified
			                          : Architectures).Select(x => new
			                          {
				                          x,
				                          v = (x ?? "").ToLowerInvariant()
			                          }).OrderBy(v => v.v).Select(v => v.v).JoinUnderscore();
		// Version 1.2.3 with segment arm64_x64 gives a folder named 1.2.3-arm64_x64 under Root,
		// whose dash-separated parts ParseVersionPath later splits apart again.
		var VersionSegment = new[] { $"{Version}", ArchitectureSegment ?? "" }.JoinDash();
		return Path.Combine(this.Root, VersionSegment);
	}

	protected SilentVersionCache GetVersionCache(Version Version, string RootPath)
	{
		var ConfigPath = Path.Combine(RootPath, this.ConfigFileName);
		var ContentPath = Path.Combine(RootPath, this.PackageFileName);
		return new SilentVersionCache(this.PackageId, Version, RootPath, ConfigPath, ContentPath);
	}

	public override SilentVersionCache GetVersionCache(PackageJson Package)
	{
		var Version = Package.Release.Version;
		// Rejects a package with a different id, since its files would otherwise land under this
		// package's root.
		if (Package.Id != this.PackageId)
			throw new InvalidPackageIdException();
		var rootPath = this.GetVersionPathRoot(Package);
		return this.GetVersionCache(Version, rootPath);
	}

	protected static Version? ParseVersionPath(string VersionPathRoot)
	{
		Version? ret = null;
		// A folder name that doesn't parse to a version gives null, and ListVersionCaches skips
		// that folder instead of failing.
		if (Version.TryParse(Path.GetFileName(VersionPathRoot).SplitDash(StringSplitOptions.RemoveEmptyEntries)
			                    .Coalesce(), out var ParsedVersion))
			ret = ParsedVersion;
		return ret;
	}

	public override List<SilentVersionCache> ListVersionCaches()
	{
		var ret = new List<SilentVersionCache>();
		// A missing root means nothing has been cached yet, so the result is an empty list rather
		// than an exception.
		if (!Directory.Exists(this.Root))
			return ret;
		foreach (var VersionPathRoot in Directory.GetDirectories(this.Root))
		{
			var version = ParseVersionPath(VersionPathRoot);
			if (version != null)
			{
				var cache = this.GetVersionCache(version, VersionPathRoot);
				ret.Add(cache);
			}
		}

		// Newest version first. Folders for the same version but different architectures keep
		// their directory order, because the sort is stable.
		ret = ret.OrderByDescending(x => x.Version).ToList();
		return ret;
	}
}
