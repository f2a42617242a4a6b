/*
 * Turns the outcome of a deploy step into a package launch. A deployed result is mapped to one
 * executable path and handed to the abstract overload that subclasses implement. Errors pass
 * through, and anything else yields the shared no-invocation result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Deploy.Results;

namespace UpdateFramework.Invoke
{
    public abstract class InvokePackage : DisplayClass
    {
        public abstract Task<ResultBase> InvokePackageAsync(InvokePackageArgs Args);

        public async Task<ResultBase> InvokePackageAsync(ResultBase InstallResult, IEnumerable<string> args, params InstallLocation[] PreferredLocations)
        {
            switch (InstallResult)
            {
                case UpdateDeployedResult Installed:
                    // find the first preferred location....
                    var PreferredInstall = new List<InstallLocation>();
                    // Preferred locations go first and the result's own locations follow as
                    // fallbacks. If the preferred location has no entry in Paths, the first
                    // deployed location that has a path is used.
                    PreferredInstall.Add(PreferredLocations);
                    PreferredInstall.Add(Installed.Locations);

                    var Path = PreferredInstall.Where(x => Installed.Paths.ContainsKey(x)).Select(x => Installed.Paths.TryGetValue(x)).FirstOrDefault();
                    // A blank path counts as nothing to launch.
                    if (Path.IsNotBlank())
                    {
                        var Invoke = new InvokePackageArgs
                        {
                            FullPath = Path!,
                            Args = [.. args.ToArray()],
                        };

                        return await InvokePackageAsync(Invoke);
                    }
                    else
                    {
                        return Singletons.NoInvocationResult;
                    }

                // Errors are returned unchanged, so the caller sees the original failure.
                case ErrorResult Error:
                    return Error;

                default:
                    return Singletons.NoInvocationResult;
            }
        }
    }
}
