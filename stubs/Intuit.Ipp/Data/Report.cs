// Stands in for Intuit.Ipp.Data.Report and the report queries (IppDotNetSdkForQuickBooksApiV3, not served): a report's
// header and its rows as the Accounting API's JSON gives them.
using System.Text.Json;

namespace Intuit.Ipp.Data;

/// <summary>
/// A report that the company's reports resource serves under this type's name.
/// </summary>
public abstract class ReportQueryBase
{
}

public class VendorExpenses : ReportQueryBase
{
}

public class Report
{
	public ReportHeader? Header { get; set; }
	public JsonElement Columns { get; set; }
	public JsonElement Rows { get; set; }
}

public class ReportHeader
{
	public string? ReportName { get; set; }
	public string? Time { get; set; }
	public string? StartPeriod { get; set; }
	public string? EndPeriod { get; set; }
	public string? Currency { get; set; }
}
