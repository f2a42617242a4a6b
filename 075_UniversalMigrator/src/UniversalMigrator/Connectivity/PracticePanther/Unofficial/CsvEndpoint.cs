/*
 * Downloads a CSV export from a fixed path into a temporary file and streams its rows as typed
 * records. Malformed rows are skipped instead of ending the enumeration. The file and its stream
 * stay open until the enumeration finishes or is disposed.
 */
using System.Runtime.CompilerServices;

using CsvHelper.Configuration;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class CsvEndpoint<TCsv> : Endpoint
    where TCsv : DisplayRecord
{
    protected string Fragment { get; }
    public CsvEndpoint(ApiClient ApiClient, string Fragment)
        : base(ApiClient)
    {
        this.Fragment = Fragment;
    }
    public async virtual IAsyncEnumerable<TCsv> ListAsync
    (
    )
    {
        using TemporaryFile? tempCsvFile = await GetStreamAsync().DefaultAwait();
        // A null download yields an empty sequence rather than an error.
        if (tempCsvFile is not null)
        {
            var config = CsvHelper.DefaultConfiguration.ReaderOptions() with
            {
                OnMalformedRecord = CsvHelper.Configuration.CsvConfigurationHelpers.OnMalformedRecord.Ignore
            };
            using var fileStream = tempCsvFile.OpenRead();
            var csv = fileStream.FromStream<TCsv>(config);
            foreach (TCsv record in csv)
            {
                yield return record;
            }
        }
    }
    /// <summary>
    /// Virtual, so subclasses can change where the CSV comes from while keeping the parsing in
    /// ListAsync.
    /// </summary>
    public virtual Task<TemporaryFile?> GetStreamAsync()
    => GetStreamAsync(Fragment);
}
