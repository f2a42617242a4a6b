/*
 * Base for update sources: subclasses supply configurations and the update check, while this class
 * adds overloads that fall back to DefaultFilter when no filter is given and flattens
 * configurations into packages.
 */
using System.Runtime.CompilerServices;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Detect;

namespace UpdateFramework.Detect;

public abstract class DetectUpdate
{
    public abstract IAsyncEnumerable<KeyValuePair<string, ConfigurationJson>> GetConfigurationsAsync(PackageJson ThisPackage, PackageFilter Filter);

    public IAsyncEnumerable<KeyValuePair<string, ConfigurationJson>> GetConfigurationsAsync(PackageJson ThisPackage)
    {
        return GetConfigurationsAsync(ThisPackage, DefaultFilter(ThisPackage));
    }

    public IAsyncEnumerable<PackageJson> GetPackagesAsync(PackageJson ThisPackage)
    {
        return GetPackagesAsync(ThisPackage, DefaultFilter(ThisPackage));
    }

    /// <summary>
    /// The filter is used twice: it is passed to the source when fetching configurations, then
    /// applied again to each configuration's package list, so only packages it matches are yielded;
    /// keys are dropped.
    /// </summary>
    public async IAsyncEnumerable<PackageJson> GetPackagesAsync(PackageJson ThisPackage, PackageFilter Filter)
    {
        await foreach (var (_, XConfig) in GetConfigurationsAsync(ThisPackage, Filter).DefaultAwait())
        {
            foreach (var XPackage in Filter.Matches(XConfig.Packages))
            {
                yield return XPackage;
            }
        }
    }

    /// <summary>
    /// Every overload without a filter goes through here, so an override changes their behaviour
    /// together.
    /// </summary>
    protected virtual PackageFilter DefaultFilter(PackageJson Package)
    {
        return PackageFilters.ForPackage(Package);
    }

    public Task<ResultBase> CheckForUpdatesAsync(PackageJson ThisPackage)
    {
        return CheckForUpdatesAsync(ThisPackage, DefaultFilter(ThisPackage));
    }

    /// <summary>
    /// Bundles package and filter into CheckForUpdatesArgs for the abstract overload, which
    /// subclasses implement.
    /// </summary>
    public Task<ResultBase> CheckForUpdatesAsync(PackageJson ThisPackage, PackageFilter Filter)
    {
        var Args = new CheckForUpdatesArgs()
        {
            Package = ThisPackage,
            Filter = Filter
        };

        return CheckForUpdatesAsync(Args);
    }

    public abstract Task<ResultBase> CheckForUpdatesAsync(CheckForUpdatesArgs Args);
}
