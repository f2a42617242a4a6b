/*
 * Bundles the inputs for one deployment: the package description, its cached download, and the
 * flags saying where it should be installed.
 */
using System.DataExtensions;
using System.Collections.Immutable;
using UpdateFramework.Acquire;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Deploy.Results;

namespace UpdateFramework.Deploy
{
    public record DeployPackageArgs : DisplayRecord
    {
        public DeployPackageArgs(PackageJson Package, VersionCache Cache, InstallLocation InstallLocation)
        {
            this.Package = Package;
            this.Cache = Cache;
            this.InstallLocation = InstallLocation;
        }

        public PackageJson Package { get; init; }

        /// <summary>
        /// A flags value; DeployPackageSilently tests it with HasFlag, so several targets can be
        /// requested together.
        /// </summary>
        public InstallLocation InstallLocation { get; init; }

        public VersionCache Cache { get; init; }
    }
}
