/*
 * Produces the export archive as a temporary file. It first tries to copy a cached extract.zip
 * from the diagnostic cache path. If that fails or no cached file exists, it downloads the export
 * through the default API client and copies the download back to that path.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;
using UniversalMigrator.Common.EBillity.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;

internal class ExportCache : AsyncValue<TemporaryFile>
{
    #region Arguments

    public required Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath { protected get; init; }
    public required ApiClientInfoResults ApiClients { protected get; init; }

    #endregion
    #region Methods

    protected override async Task<TemporaryFile> GetValueAsync()
    {
        TemporaryFile ret = null;

        // If no cache path is configured, CachePath is blank, and both the cache read below and
        // the cache write after downloading are skipped.
        string CachePath = Include_DiagnosticContent_CachePath.JoinPath(["extract.zip"]);
        if ((ret is null) && CachePath.IsNotBlank() && File.Exists(CachePath))
        {
            try
            {
                using (FileStream FS = File.OpenRead(CachePath))
                    ret = await FS.ToTemporaryFileAsync().DefaultAwait();
            }
            catch (Exception ex)
            {
                // Any failure reading the cached archive is swallowed, so ret stays null and the
                // code falls through to a fresh download.
                ex.Ignore();
            }
        }
        if (ret is null)
        {
            ApiClient Client = ApiClients.DefaultClient;
            // With no default client, null is returned; ExportQuery then yields no records instead
            // of failing.
            if (Client is not null)
            {
                ret = await Client.Exports.DownloadAsync().DefaultAwait();

                // The copy overwrites any existing cached archive, so the next run reads this
                // download.
                if ((ret is not null) && CachePath.IsNotBlank())
                    File2.Copy(ret.FullPath, CachePath, true, true);
            }
        }
        return ret;
    }

    #endregion
}
