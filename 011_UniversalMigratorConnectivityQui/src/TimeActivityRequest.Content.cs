using System.Dynamic;

namespace UniversalMigrator.Connectivity.Quickbooks;

public partial record TimeActivityRequest
{
	/// <summary>
	/// Builds the body from the fields that were set, under the keys of <see cref="TimeActivitySchema"/>:
	/// ids become references, the date goes as a plain date, and a duration or break is split into
	/// hours, minutes and seconds (e.g. 1:30 gives Hours 1, Minutes 30, Seconds 0).
	/// </summary>
	protected override object GetNextContent()
		=> new ExpandoObject()
			.AddRef(ClassId, TimeActivitySchema.ClassId)
			.AddRef(CustomerId, TimeActivitySchema.CustomerId)
			.AddRef(DepartmentId, TimeActivitySchema.DepartmentId)
			.AddRef(EmployeeId, TimeActivitySchema.EmployeeId)
			.AddRef(ItemId, TimeActivitySchema.ItemId)
			.AddRef(PayrollItemId, TimeActivitySchema.PayrollItemId)
			.AddRef(ProjectId, TimeActivitySchema.ProjectId)
			.AddRef(VendorId, TimeActivitySchema.VendorId)
			.AddProperty(Date, TimeActivitySchema.Date, x => x.ToString("yyyy-MM-dd"))
			.AddProperty(DateFrom, TimeActivitySchema.DateFrom)
			.AddProperty(DateTill, TimeActivitySchema.DateTill)
			.AddProperty(Rate, TimeActivitySchema.Rate)
			.AddProperty(Cost, TimeActivitySchema.Cost)
			.AddProperty(IsTaxable, TimeActivitySchema.IsTaxable)
			.AddProperty(Billable, TimeActivitySchema.Billable, x => x.ToString())
			.AddProperty(Description, TimeActivitySchema.Description)
			.AddProperty(PerformedBy, TimeActivitySchema.PerformedBy, x => x.ToString())
			.AddProperty(Duration, TimeActivitySchema.Duration_Hours, x => (int)x.TotalHours)
			.AddProperty(Duration, TimeActivitySchema.Duration_Minutes, x => x.Minutes)
			.AddProperty(Duration, TimeActivitySchema.Duration_Seconds, x => x.Seconds)
			.AddProperty(Break, TimeActivitySchema.Break_Hours, x => (int)x.TotalHours)
			.AddProperty(Break, TimeActivitySchema.Break_Minutes, x => x.Minutes)
			.AddProperty(Break, TimeActivitySchema.Break_Seconds, x => x.Seconds);
}
