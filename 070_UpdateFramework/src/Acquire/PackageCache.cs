/*
 * Base for one package's cache. It holds the package id and the fixed file names that every
 * version folder uses for its config and its package content. Subclasses map a package description
 * to a version cache and list the versions already cached.
 */
using System.Collections.Generic;
using System.Text.Json;
using UpdateFramework.Data;

namespace UpdateFramework.Acquire;

public abstract class PackageCache : DisplayClass
{
	protected string PackageId { get; }

	protected string ConfigFileName { get; } = "Config.Json";
	protected string PackageFileName { get; } = "Package.bin";

	protected PackageCache(string PackageId)
	{
		this.PackageId = PackageId;
	}

	public abstract VersionCache GetVersionCache(PackageJson Package);
	public abstract IEnumerable<VersionCache> ListVersionCaches();
}
