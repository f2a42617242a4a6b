namespace UniversalMigrator.Inject.Clio;

using System;
using System.Collections.Generic;

/*
Approved	"false"
Consolidate	"false"
Detail		"Itemized - with time / expenses details"
Due_Date	"2026-08-20"
Issue_Date	"2026-08-13"
_Approved	"on"
_Consolidate	"on"
_Secondary_Taxable	"on"
_Taxable	"on"
_Zero_Matters	"on"
Secondary_Taxable	"false"
Taxable	"false"
Zero_Matters	"true"
*/
public class CreateBillCommandBillInfo : DisplayClass
	{
	public bool Approved { get; set; }
	public bool Consolidate { get; set; }
	public string Detail { get; set; } = "Itemized - with time / expenses details";
	public DateTimeOffset Due_Date { get; set; }
	public DateTimeOffset Issue_Date { get; set; }
	public bool Secondary_Taxable { get; set; }
	public bool Taxable { get; set; }
	/// <summary>
	/// Defaults to true, matching the Zero_Matters value in the sample above.
	/// </summary>
	public bool ZeroMatters { get; set; } = true;
	/// <summary>
	/// Booleans go out as lowercase "true"/"false". The underscore "on" fields listed above are not
	/// written.
	/// </summary>
	public void ToDictionary(IDictionary<string, string> Container)
		{
		Container["Approved"] = Approved.ToString().ToLowerInvariant();
		Container["Consolidate"] = Consolidate.ToString().ToLowerInvariant();
		Container["Detail"] = Detail;
		// Uses the offset's own date with no time-zone conversion.
		Container["Due_Date"] = Due_Date.ToString("yyyy-MM-dd");
		Container["Issue_Date"] = Issue_Date.ToString("yyyy-MM-dd");
		Container["Secondary_Taxable"] = Secondary_Taxable.ToString().ToLowerInvariant();
		Container["Taxable"] = Taxable.ToString().ToLowerInvariant();
		Container["Zero_Matters"] = ZeroMatters.ToString().ToLowerInvariant();
		}
	}
