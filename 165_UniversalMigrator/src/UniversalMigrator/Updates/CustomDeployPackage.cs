/*
 * Extends the silent deploy step so the program can replace its own executable and then run it.
 * Before the running executable is overwritten, the current file is moved to a temporary name that
 * includes the process ID, and SelfReplacement later finds that name and deletes the file. After a
 * successful deploy, the new executable is started with the stored arguments and waited on.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Strings;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Deploy;
using UpdateFramework.Deploy.Results;

namespace UniversalMigrator.Updates;

internal class CustomDeployPackage : DeployPackageSilently
{
    protected override void ReplaceFile(InstallLocation Location, string Source, string Dest)
    {
        // Files at other locations are replaced by the base class without being moved aside.
        if (Location == InstallLocation.ThisExecutable)
        {
            try
            {
                var NewFileName = SelfReplacement.GetTempUpdateFileName(Dest, Environment.ProcessId);

                File2.Move
                    (
                    Dest,
                    NewFileName,
                    Overwrite: true,
                    CreateDestinationParentDirectory: true
                    );
            }
            catch (Exception Exception)
            {
                // A failed move is ignored, and the base replacement is still attempted below.
                Exception.Ignore();
            }
        }

        base.ReplaceFile(Location, Source, Dest);
    }

    public override async Task<ResultBase> DeployPackageAsync(DeployPackageArgs Args)
    {
        var ret = await base.DeployPackageAsync(Args).DefaultAwait();

        if (ret is UpdateDeployedResult Result)
        {
            // The restart is attempted only when the deployed result records a path for this
            // executable.
            if (Result.Paths.TryGetValue(InstallLocation.ThisExecutable) is { } Path)
            {
                try
                {
                    using var P = Process.Start(Path, StringTable.GetRestartArguments());
                    // Deployment does not finish until the started process exits. Any failure to
                    // start it or wait for it is ignored, and the base result is returned
                    // unchanged.
                    await P.WaitForExitAsync().DefaultAwait(ConfigureAwaitOptions.None);
                }
                catch (Exception Exception)
                {
                    Exception.Ignore();
                }
            }
        }

        return ret;
    }


}
