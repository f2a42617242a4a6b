// Stands in for Intuit.Ipp.ReportService.ReportService (IppDotNetSdkForQuickBooksApiV3, not served): reads one named
// report of the company.
using Intuit.Ipp.Core;
using Intuit.Ipp.Data;
using System.Text.Json;

namespace Intuit.Ipp.ReportService;

public class ReportService
{
	private readonly ServiceContext Context;

	public ReportService(ServiceContext context)
	{
		Context = context ?? throw new ArgumentNullException(nameof(context));
	}

	public Report ExecuteReport(string reportName)
	{
		string Body = Context.GetJson(Context.CompanyUri("reports/" + Uri.EscapeDataString(reportName)));

		return JsonSerializer.Deserialize<Report>(Body, IntuitJson.Options) ?? new Report();
	}
}
