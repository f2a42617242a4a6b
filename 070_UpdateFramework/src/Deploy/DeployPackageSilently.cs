/*
 * Installs a cached package download without user interaction by copying it over the running
 * executable when asked, then reports which install locations were updated. Failures of a single
 * copy or timestamp step are swallowed; a missing cache or no updated location becomes an error.
 * Every exception is returned as an ExceptionResult rather than thrown, so callers get a completed
 * task holding a result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.DataExtensions;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UpdateFramework.Acquire;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Deploy.Results;

namespace UpdateFramework.Deploy
{
    public class DeployPackageSilently : DeployPackage
    {
        /// <summary>
        /// Virtual so a subclass can change how one target file is written; Location tells which
        /// target it is.
        /// </summary>
        protected virtual void ReplaceFile(InstallLocation Location, string Source, string Dest)
        {
            File2.Transfer(Source, Dest, TransferOptions.CreateDirectories | TransferOptions.SkipOverwrite | TransferOptions.Overwrite | TransferOptions.Replace);
        }

        public override Task<ResultBase> DeployPackageAsync(DeployPackageArgs Args)
        {
            ResultBase ret = null;

            try
            {
                var (package, cache, location) = (Args.Package, Args.Cache, Args.InstallLocation);

                // Nothing can be deployed without the downloaded content, so this ends the
                // deployment with an exception result.
                if (!cache.Exists())
                {
                    throw new FileNotFoundException(
                        "Unable to locate the cached installer"); // The cached installer is missing.
                }

                var cacheedPath = cache.ContentPath;

                var paths = new Dictionary<InstallLocation, string>();

                // Only ThisExecutable is resolved to a file path; a blank process path skips it,
                // so the flag alone does not ensure a copy.
                if (location.HasFlag(InstallLocation.ThisExecutable))
                {
                    var path = Entry.Process.FullPath;
                    if (path.IsNotBlank())
                    {
                        paths[InstallLocation.ThisExecutable] = path;
                    }
                }

                var UpdatedLocations = new Dictionary<InstallLocation, string>();

                foreach (var (loc, path) in paths)
                {
                    var success = false;
                    if (!success)
                    {
                        try
                        {
                            // A failed copy leaves success false, so that target is neither
                            // timestamped nor reported.
                            ReplaceFile(loc, cacheedPath, path);
                            success = true;
                        }
                        catch (Exception ex)
                        {
                            // Ignored
                            ex.Ignore();
                        }
                    }

                    if (success)
                    {
                        try
                        {
                            //LastWriteTime:Update:start
                            var UTCDate = package.Release.Date.UtcDateTime;
                            // Stamps the copy with the release date in UTC; errors here do not
                            // undo a successful copy.
                            File.SetCreationTimeUtc(path, UTCDate);
                            File.SetLastWriteTimeUtc(path, UTCDate);
                            File.SetLastAccessTimeUtc(path, UTCDate);
                        }
                        catch (Exception ex)
                        {
                            // Ignored
                            ex.Ignore();
                        }
                    }

                    //LastWriteTime:Update:end

                    if (success)
                    {
                        UpdatedLocations[loc] = path;
                    }
                }

                // Update the local cache.
                if (location.HasFlag(InstallLocation.Cache))
                {
                    // The cache target is reported with the cached content path itself; no file is
                    // moved for it.
                    var update_cache_source = cacheedPath;
                    var update_cache_dest = update_cache_source;

                    // Update.
                    var cache_path = update_cache_dest;
                    UpdatedLocations[InstallLocation.Cache] = cache_path;
                }

                // Example: requesting only Cache yields one entry and success; only ThisExecutable
                // with a failed copy yields zero entries and an UnableToInstallPackageException
                // result.
                if (UpdatedLocations.Count == 0)
                {
                    throw new UnableToInstallPackageException();
                }
                else
                {
                    // Fixes the order executable, current cache, cache, keeping only updated
                    // targets.
                    var ret_loc = new[] 
                    {
                        InstallLocation.ThisExecutable,
                        InstallLocation.CurrentCache,
                        InstallLocation.Cache
                    }.Where(x => UpdatedLocations.ContainsKey(x)).ToImmutableList();

                    ret = new UpdateDeployedResult() {Paths = UpdatedLocations.ToImmutableDictionary(), Locations = ret_loc};
                }
            }
            catch (Exception ex)
            {
                ret = new ExceptionResult(ex);
            }

            return Task.FromResult(ret);
        }
    }
}
