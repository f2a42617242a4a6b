/*
 * Base for the background update step. Subclasses work from an args record, and the overload
 * builds that record from a package and optional arguments.
 */
using System.Collections.Immutable;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Update;


public abstract class BackgroundUpdate
{
    public abstract Task<ResultBase> BackgroundUpdateAsync(
        BackgroundUpdateArgs Args);

    public Task<ResultBase> BackgroundUpdateAsync(
        PackageJson ThisPackage,
        IEnumerable<string>? CommandLineArgs = null)
    {
        // A null argument sequence becomes an empty list, so CommandLineArgs is never null.
        var args = new BackgroundUpdateArgs()
        {
            Package = ThisPackage,
            CommandLineArgs =
                ImmutableList.Create(
                    (CommandLineArgs.EmptyIfNull()).ToArray()),
        };

        return BackgroundUpdateAsync(args);
    }
}
