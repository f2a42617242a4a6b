/*
 * Maps readable C# names to the field-name strings of a time-activity record, grouping related
 * fields by a shared prefix such as Duration_ or Break_ so the duration and break each span three
 * fields.
 */
namespace UniversalMigrator.Connectivity.Quickbooks;

public static class TimeActivitySchema
{
    /// <summary>
    /// The C# name differs from the field string: PerformedBy reads "NameOf".
    /// </summary>
    public const string PerformedBy = "NameOf";
    
    public const string Date = "TxnDate";
    public const string DateFrom = "StartTime";
    public const string DateTill = "EndTime";

    public const string Duration_Hours = "Hours";
    public const string Duration_Minutes = "Minutes";
    public const string Duration_Seconds = "Seconds";

    public const string Rate = "HourlyRate";

    public const string Break_Hours = "BreakHours";
    public const string Break_Minutes = "BreakMinutes";
    public const string Break_Seconds = "BreakSeconds";

    public const string Description = "Description";
    
    public const string IsTaxable = "Taxable";
    /// <summary>
    /// Cost maps to "CostRate", the same string as VendorSchema.Rate_Cost.
    /// </summary>
    public const string Cost = "CostRate";
    public const string Billable = "BillableStatus";

    /// <summary>
    /// Each constant ending in Id maps to a field ending in Ref, for example CustomerId to
    /// "CustomerRef".
    /// </summary>
    public const string ClassId = "ClassRef";
    public const string CustomerId = "CustomerRef";
    public const string DepartmentId = "DepartmentRef";
    public const string EmployeeId = "EmployeeRef";
    public const string ItemId = "ItemRef";
    public const string PayrollItemId = "PayrollItemRef";
    public const string ProjectId = "ProjectRef";
    public const string VendorId = "VendorRef";
}
