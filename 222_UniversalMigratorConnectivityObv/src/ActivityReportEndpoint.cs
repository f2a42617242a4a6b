/*
 * Builds an activity report request for one client, posts it, and saves the returned report to a
 * temporary file. The short overload makes a PDF request from a client ID alone, with no date
 * range or activity filter. The main overload turns the dates, format and current date into query
 * values and posts the activity type IDs as the JSON body. It then hands the request to the base
 * class download, which decodes the report data. A blank client ID skips the call and yields null.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/report/activity </c> endpoint.
/// </summary>
public class ActivityReportEndpoint : ReportEndpoint
{
    public Task<TemporaryFile?> DownloadAsync(string ClientId, CancellationToken Token = new())
    {
        var q = new ActivityReportRequest {Format = ReportFormat.Pdf, ClientId = ClientId};

        return DownloadAsync(q, Token);
    }

    public async Task<TemporaryFile?> DownloadAsync(ActivityReportRequest Input,
        CancellationToken Token = new())
    {
        TemporaryFile? ret = null;

        var client_id = Input.ClientId;
        if (client_id.IsNotBlank())
        {
            // An unset bound falls back to the DateOnlys limits, so fromDate and tillDate always
            // carry a value.
            var from = GetDate(Input.Date_From ?? DateOnlys.UnknownMin);
            var till = GetDate(Input.Date_Till ?? DateOnlys.UnknownMax);
            var format = GetFormat(Input.Format);
            // The file mark is the current local date as eight digits, year then month then day.
            var mark = GetNumberDate(DateTimeOffset.Now);
            var today = GetDate(DateTimeOffset.Now.Date.ToDateOnly());
            // The client ID is sent twice, as clientId and as reportFileName.
            var uri = AbsoluteUri("rest/report/activity",
            [
                ("clientId", client_id), ("fromDate", from), ("tillDate", till),
                ("reportDate", today), ("exportFormat", format), ("reportFileName", client_id),
                ("reportFileMark", mark),
            ]);

            // Without a filter, ActivityTypes.All is posted as the body.
            var activity = Input.ActivityTypes ?? ActivityTypes.All;
            var req = ApiClient.AuthenticatedBuilder.HttpPost()
                .Uri(uri)
                .JsonContent(activity);

            // The result is null when the response is missing or carries no report data.
            ret = await DownloadAsync(req, Token).DefaultAwait();
        }

        return ret;
    }
}
