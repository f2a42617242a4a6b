/*
 * Fetches content described by ContentJson entries, from local file paths or over HTTP, into
 * temporary files, then reads it as text or JSON. GetStreamAsync does all fetching and hash
 * checking. GetStringAsync reads its temp file and then disposes it, and TryGetJsonAsync
 * deserializes that text. The two Any methods try entries in order until one succeeds. Fetch
 * failures yield null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security;
using System.Text.Json;
using System.Threading.Tasks;
using UpdateFramework.Data;

namespace UpdateFramework.Helpers
{
    public static class ContentReader
    {
        /// <summary>
        /// Returns the text of the first entry that yields any, so later entries act as fallbacks;
        /// an empty sequence or all failures give null.
        /// </summary>
        public static async Task<string?> GetAnyStringAsync(IEnumerable<ContentJson> Files)
        {
            string? ret = null;

            foreach (var File in Files.EmptyIfNull())
            {
                ret = await GetStringAsync(File);
                if (ret != null)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Any exception from fetching, reading or deserializing is swallowed and yields default,
        /// so null means missing content and invalid content alike.
        /// </summary>
        public static async Task<TJson?> TryGetJsonAsync<TJson>(ContentJson File, ConfiguredJsonSerializer? Serializer = null)
            where TJson : DisplayRecord
        {
            TJson? ret = default;

            try
            {
                var HandleAsString = await GetStringAsync(File);
                if (HandleAsString != null)
                {
                    // The shared serializer is used only when the caller passes none.
                    Serializer ??= ConfiguredJsonSerializers.Configuration;

                    ret = Serializer.Deserialize<TJson>(HandleAsString);
                }
            }
            catch (Exception ex)
            {
                ex.Ignore();
            }

            return ret;
        }

        public static async Task<string?> GetStringAsync(ContentJson File)
        {
            string? ret = null;

            // The temp file is disposed when the method returns, after its whole text has been
            // read.
            using var HandleAsFile = await GetStreamAsync(File);
            if (HandleAsFile is not null)
            {
                ret = System.IO.File.ReadAllText(HandleAsFile.FullPath);
            }

            return ret;
        }

        /// <summary>
        /// Records every entry tried, with null for failures, and stops at the first success.
        /// Entries after that are absent, so a non-null value marks the one usable file.
        /// </summary>
        public static async Task<Dictionary<ContentJson, TemporaryFile?>> GetAnyStreamAsync(this IEnumerable<ContentJson> Files)
        {
            var ret = new Dictionary<ContentJson, TemporaryFile?>();

            foreach (var File in Files.EmptyIfNull())
            {
                var Handle = await GetStreamAsync(File);
                ret[File] = Handle;

                if (Handle is not null)
                {
                    break;
                }
            }

            return ret;
        }

        public static async Task<TemporaryFile?> GetStreamAsync(ContentJson File)
        {
            TemporaryFile? ret = default;

            // IsOkay becomes true only once a copy or download has completed, and it decides
            // whether the temp file is kept or disposed.
            bool IsOkay = false;
            TemporaryFile? tempfile = null;

            try
            {
                // An entry whose Uri does not parse goes straight to the null result.
                if (File.Uri.Parse().AsUri().TryGetValue(out Uri uri))
                {
                    if (uri.IsFile)
                    {
                        // The temp file is created before copying, so a copy that fails midway
                        // still leaves it to be disposed below.
                        tempfile = TemporaryFile.Create();

                        using (var source = System.IO.File.OpenRead(uri.LocalPath))
                        using (var target = tempfile.OpenWrite())
                        {
                            await source.CopyToAsync(target);
                            IsOkay = true;
                        }
                    }
                    else
                    {
                        var client = HttpRequestMessageSenders.SendUsingHttpClient();
                        var request = HttpRequestMessageBuilders.Default.HttpGet().Uri(uri);

                        var response = await client.SendAsync(request);
                        // If no temp file comes back, the checks below still end with a null
                        // result.
                        if (response is not null)
                        {
                            tempfile = await response.ReadSuccessAsTemporaryFileAsync();
                            IsOkay = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Ignore();
            }

            // When the entry carries a hash, the file's SHA1 is formatted as hex and compared as
            // an exact string, and a mismatch discards the file; an entry with a blank Hash skips
            // the check entirely.
            if (IsOkay && tempfile != null && File.Hash.IsNotBlank() && HashCodeAlgorithms.SHA1.HashPath(tempfile.FullPath).Format().AsHexString() != File.Hash)
            {
                IsOkay = false;
            }

            // Disposing here means callers never receive a partial or mismatched file.
            if (!IsOkay)
            {
                tempfile?.Dispose();
                tempfile = null;
            }

            ret = tempfile;

            return ret;
        }
    }
}
