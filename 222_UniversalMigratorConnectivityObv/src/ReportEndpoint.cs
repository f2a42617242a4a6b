/*
 * Shared helpers for report endpoints. They turn a format, dates and a timestamp into query-string
 * text, send requests that expect ReportJson, and write a report's base64 Data to a new temporary
 * file. A subclass builds a request and calls DownloadAsync with it, which fetches the report and
 * then decodes it. The GetAsync and ListAsync pairs cover single and array responses, from either
 * a fragment with a query or a prebuilt request.
 */
using System.Collections.Immutable;
using System.IO;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/report </c> endpoints.
/// </summary>
public abstract class ReportEndpoint : Endpoint
{
    /// <summary>
    /// Null and any format other than Pdf or Csv map to an empty string.
    /// </summary>
    protected static string GetFormat(ReportFormat? Input)
    {
        return Input switch
        {
            ReportFormat.Pdf => "pdf",
            ReportFormat.Csv => "csv",
            _ => "",
        };
    }

    /// <summary>
    /// Null gives an empty string; otherwise the date passes through Format and then AsIso8601.
    /// </summary>
    protected static string GetDate(DateOnly? Input)
    {
        return Input?.Format().AsIso8601() ?? "";
    }

    /// <summary>
    /// Formats the clock time in the value's own offset, not in UTC; null gives an empty string.
    /// </summary>
    protected static string GetNumberDate(DateTimeOffset? Input)
    {
        var ret = "";
        if (Input != null)
            ret = Input.Value.ToString("yyyyMMdd");

        return ret;
    }

    protected async Task<TemporaryFile?> DownloadAsync(IHttpRequestMessageBuilder Input,
        CancellationToken Token)
    {
        var response = await GetAsync(Input, Token).DefaultAwait();

        // A null response passes through, so the result is then null.
        return await DownloadAsync(response, Token).DefaultAwait();
    }

    /// <summary>
    /// No file is created when the report is null or its Data is null or empty.
    /// Convert.FromBase64String throws FormatException on text that is not valid base64.
    /// </summary>
    protected async Task<TemporaryFile?> DownloadAsync(ReportJson? Input, CancellationToken Token)
    {
        TemporaryFile? ret = null;

        var data = Input?.Data;
        if (data is {Length: > 0})
        {
            var bytes = Convert.FromBase64String(data);
            // The temporary file exists before the bytes are written, and the write observes the
            // token.
            ret = TemporaryFile.Create();
            await File.WriteAllBytesAsync(ret.FullPath, bytes, Token)
                .DefaultAwait(ConfigureAwaitOptions.None);
        }

        return ret;
    }

    protected Task<ReportJson?> GetAsync(
        string Fragment, IEnumerable<(string Name, string Value)> Query,
        CancellationToken Token)
    {
        return GetJsonAsync<ReportJson>(Fragment, Query, Token);
    }

    protected Task<ReportJson?> GetAsync(IHttpRequestMessageBuilder Input, CancellationToken Token)
    {
        return AcceptJsonAsync<ReportJson>(Input, Token);
    }

    protected Task<ImmutableArray<ReportJson>?> ListAsync(
        string Fragment, IEnumerable<(string Name, string Value)> Query,
        CancellationToken Token)
    {
        return GetJsonAsync<ImmutableArray<ReportJson>?>(Fragment, Query, Token);
    }

    protected Task<ImmutableArray<ReportJson>?> ListAsync(IHttpRequestMessageBuilder Input,
        CancellationToken Token)
    {
        return AcceptJsonAsync<ImmutableArray<ReportJson>?>(Input, Token);
    }
}
