/*
 * Gives derived classes a launch-or-install flow: they supply the installed program's path and an
 * installer location, and LaunchOrInstallAsync first tries to start the program, falling back to
 * InstallAsync only when the launch reports failure.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace UniversalMigrator.Utilities
{
    public abstract class Launcher : DisplayClass
    {
        #region Abstract members
        public abstract string GetInstalledPath();
        public abstract string GetInstallerUri();
        #endregion Abstract members

        #region Implementation members
        /// <summary>
        /// Install 
        /// </summary>
        /// <returns>Installed or not</returns>
        protected virtual async Task<bool> InstallAsync()
        {
            var ret = false;
            // A null installer location returns false without starting anything, while any other
            // string, including a blank one, is passed to ShellExecute.
            if (GetInstallerUri() is string uri)
            {
                new System.Diagnostics.ProcessStartInfo { FileName = uri }
                    .ShellExecute();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Launch the software
        /// </summary>
        /// <returns>Launched or not</returns>
        public virtual async Task<bool> LaunchAsync()
        {
            var ret = false;
            // A launch is tried only when the path is non-null, passes IsNotBlank and names an
            // existing file; otherwise the result stays false, which makes LaunchOrInstallAsync
            // run the installer.
            if (GetInstalledPath() is string path && path.IsNotBlank() && File.Exists(path))
            {
                try
                {
                    ret = await LaunchAsync(path).DefaultAwait();
                }
                catch (System.Exception ex)
                {
                    // An exception from the path overload is caught here, so a failed start yields
                    // false and leads to installation instead of propagating to the caller.
                    ex.Ignore();
                }
            }
            return ret;
        }

        /// <summary>
        /// Launch the software
        /// </summary>
        /// <param name="Path">The path to launch</param>
        /// <returns>Launched or not</returns>
        protected virtual async Task<bool> LaunchAsync(string Path)
        {
            new System.Diagnostics.ProcessStartInfo { FileName = Path, Arguments = "" }
                .ShellExecute();
            return true;
        }

        /// <summary>
        /// Launch the software or install it if the launch fails
        /// </summary>
        /// <returns>void()</returns>
        public virtual async Task LaunchOrInstallAsync()
        {
            if (!await LaunchAsync().DefaultAwait())
                await InstallAsync().DefaultAwait();
        }
        #endregion Implementation members
    } /* Launcher */
}
