/*
 * Downloads one statement as a PDF. The short overload wraps a statement ID in a request. The main
 * overload posts a JSON array holding that single ID to the dataset endpoint, along with fixed
 * query values. It then takes the first report in the array response and decodes it to a temporary
 * file. A blank ID returns null without any request being sent.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/report/getstatementsasdataset </c> endpoint.
/// </summary>
public class StatementReportEndpoint : ReportEndpoint
{
    public Task<TemporaryFile?> DownloadAsync(string Id, CancellationToken Token = new())
    {
        var q = new StatementReportRequest {StatementId = Id};

        return DownloadAsync(q, Token);
    }

    public async Task<TemporaryFile?> DownloadAsync(StatementReportRequest Input,
        CancellationToken Token = new())
    {
        TemporaryFile? ret = null;

        var value = Input.StatementId;
        if (value.IsNotBlank())
        {
            var mark = GetNumberDate(DateTimeOffset.Now);
            // The operator login and password are sent as empty values, and the format is always
            // pdf.
            var uri = AbsoluteUri("rest/report/getstatementsasdataset",
            [
                ("reportFileMark", mark), ("operatorLogin", ""), ("operatorPassword", ""),
                ("exportFormat", "pdf"),
            ]);

            List<string>? ids = [value];
            var req = ApiClient.AuthenticatedBuilder.HttpPost()
                .Uri(uri)
                .JsonContent(ids);

            // A null or empty array gives a null report, and then DownloadAsync returns null; any
            // reports after the first are ignored.
            var reports = await ListAsync(req, Token).DefaultAwait();
            var report = reports.EmptyIfNull()
                .FirstOrDefault();
            ret = await DownloadAsync(report, Token).DefaultAwait();
        }

        return ret;
    }
}
