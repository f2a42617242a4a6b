/*
 * Top of the cache hierarchy, handing out one cache per package id. The PackageJson overload
 * forwards Package.Id.
 */
using UpdateFramework.Data;
using Path = System.IO.Path;

namespace UpdateFramework.Acquire;

public abstract class PackageCacheRoot : DisplayClass
{
	public abstract PackageCache GetPackageCache(string PackageId);

	public virtual PackageCache GetPackageCache(PackageJson Package)
	{
		return this.GetPackageCache(Package.Id);
	}
}
