/*
 * Routes an earlier acquisition result into deployment: an acquired package becomes
 * DeployPackageArgs for the abstract overload that subclasses implement, and error results pass
 * through unchanged.
 */
using UpdateFramework.Acquire;
using UpdateFramework.Acquire.Results;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Deploy;

public abstract class DeployPackage
{
	public async Task<ResultBase> DeployPackageAsync(ResultBase UpdateResults, InstallLocation InstallLocations)
	{
		// Any result that is neither an acquired package nor an error yields the shared
		// no-invocation result, and nothing is deployed.
		return UpdateResults switch
		{
			PackageAcquiredResult package
				=> await DeployPackageAsync(package.Package, package.Cache, InstallLocations),
			ErrorResult error
				=> error,
			_
				=> Singletons.NoInvocationResult,
		};
	}

	public Task<ResultBase> DeployPackageAsync(PackageJson UpdatePackage, VersionCache Cache, InstallLocation InstallLocations)
	{
		var args = new DeployPackageArgs(UpdatePackage, Cache, InstallLocations);
		return DeployPackageAsync(args);
	}

	public abstract Task<ResultBase> DeployPackageAsync(DeployPackageArgs Args);
}
