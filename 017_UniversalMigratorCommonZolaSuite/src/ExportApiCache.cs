/*
 * Downloads the full export as a ZIP archive and yields each archive entry as a name and temporary
 * file pair, with names compared case-insensitively as cache ids. When a diagnostic path is set, a
 * successful download is copied there. If the download fails, that earlier copy is read instead.
 * With neither a download nor a saved copy, nothing is yielded.
 */
using Framework;
using Framework.Connectivity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;

namespace UniversalMigrator.Common.ZolaSuite.Agents
{
    public class ExportApiCache
        : ApiCache<
            string,
            System.IO.TemporaryFile,
            (
                string Name,
                System.IO.TemporaryFile File
            )
        >
    {
        /// <summary>
        /// Supplies the folder for the diagnostic ZIP copy; a blank joined path turns off both
        /// saving and reusing it.
        /// </summary>
        public required Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath { protected get; init; }

        protected override IEqualityComparer<string> GetIdsComparer() => 
            StringComparer.InvariantCultureIgnoreCase;

        protected override async IAsyncEnumerable<(string Name, System.IO.TemporaryFile File)> GetValuesAsync(ApiClient ApiClient)
        {
            System.IO.TemporaryFile? Temporary = null;
            try
            {
                // Any download failure is swallowed and leaves Temporary null, which routes
                // control to the fallback below.
                Temporary = await ApiClient.Export.DownloadAsync();
            }
            catch
            {
            }

            var DiagnosticPath = Include_DiagnosticContent_CachePath.JoinPath([nameof(DiagnosticResponse.ZIPArchive) + ExportClient.Extensions.ZIPArchive]);

            // keep a copy of the ZIP so it can be viewed when debugging or checking the schema
            try
            {
                if (Temporary is not null
                    && DiagnosticPath.IsNotBlank())
                {
                    System.IO.File2.Copy(Temporary.FullPath, DiagnosticPath, true, true);
                }
            }
            catch { }

            // reuse the copy kept from a previous run if the download failed
            try
            {
                if (Temporary is null
                    && DiagnosticPath.IsNotBlank()
                    && File.Exists(DiagnosticPath))
                {
                    // The saved copy goes into a new temporary file so both sources pass through
                    // the same reading and disposal code.
                    Temporary = System.IO.TemporaryFile.Create();
                    System.IO.File2.Copy(DiagnosticPath, Temporary.FullPath, true, true);
                }
            }
            catch { }

            if (Temporary is not null)
            {
                using var From = Temporary.OpenRead();
                using var ZIPArchive = new System.IO.Compression.ZipArchive(From);

                foreach (var Each in ZIPArchive.Entries)
                {
                    var ZipName = Each.FullName;
                    using var OpenStream = Each.Open();

                    // Each entry is copied out to its own temporary file, so the yielded value
                    // does not depend on the entry stream or the archive.
                    yield return (ZipName, await OpenStream.ToTemporaryFileAsync());
                }
            }

            Temporary?.Dispose();
        }
    }
}
