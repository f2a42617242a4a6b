/*
 * Success result meaning the package was already in the version cache, so nothing was downloaded.
 */
namespace UpdateFramework.Acquire.Results;

public record PackageAcquiredFromCacheResult : PackageAcquiredResult
{
	public PackageAcquiredFromCacheResult(Data.PackageJson Package, VersionCache Cache) : base(Package, Cache)
	{ }
}
