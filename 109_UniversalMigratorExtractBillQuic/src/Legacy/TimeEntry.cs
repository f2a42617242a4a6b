/*
 * Reads time entry rows from the legacy database into immutable TimeEntry records. ListAsync
 * passes the connection details, the Database.TimeEntry query and the private Parser to
 * LegacyParser.ListAsync, which uses Parser to turn reader rows into records. Parser maps columns
 * to properties one at a time. It trims every string column and converts the status, date,
 * duration and rate columns into typed values. Id and Updated_At are not declared here; they are
 * inherited from LegacyBase.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal record TimeEntry : LegacyBase
{
    public required System.String TimeKeeperId { get; init; }
    public required System.String MatterId { get; init; }
    /// <summary>
    /// Holds the value of the column that TimeEntryTemplate reads as its Id, so an entry can be
    /// matched to its template record.
    /// </summary>
    public required System.String TemplateId { get; init; }
    /// <summary>
    /// Filled from the ARDocumentId column, despite the property name.
    /// </summary>
    public required System.String TransactionId { get; init; }
    public required System.String ApprovedBy_UserId { get; init; }
    public required System.String IncomeAccountId { get; init; }
    public required System.String ExpenseAccountId { get; init; }
    /// <summary>
    /// Parsed from a trimmed string column, while InvoiceApprovalStatus below is parsed from an
    /// integer column, so the two statuses take differently typed inputs.
    /// </summary>
    public required InvoiceStatus InvoiceStatus { get; init; }
    public required InvoiceApprovalStatus InvoiceApprovalStatus { get; init; }
    public required System.DateOnly? Date { get; init; }
    public required System.Int64 DisplayOrder { get; init; }
    public required System.String Description { get; init; }
    public required System.String Memo { get; init; }
    public required System.Boolean IsInvoiced { get; init; }
    /// <summary>
    /// Both durations are read with TimeSpanFormat.Hours, so the hour-based columns are stored as
    /// TimeSpan values rather than raw numbers.
    /// </summary>
    public required System.TimeSpan DurationBilledHours { get; init; }
    public required System.TimeSpan DurationActualHours { get; init; }
    public required System.Decimal RateBill { get; init; }
    public required System.Decimal RateCost { get; init; }
    public required System.String Custom_TimeEntry_Flag1 { get; init; }
    public required System.String Custom_TimeEntry_Flag2 { get; init; }
    public required System.String Custom_TimeEntry_Flag3 { get; init; }
    public required System.String Custom_TimeEntry_Tax1 { get; init; }
    public required System.String Custom_TimeEntry_Tax2 { get; init; }
    public required System.String Custom_TimeEntry_Tax3 { get; init; }
    public required System.String Custom_TimeEntry_Other1 { get; init; }
    public required System.String Custom_TimeEntry_Other2 { get; init; }
    public required System.String Custom_TimeEntry_Other3 { get; init; }
    public required System.DateOnly? Created_At { get; init; }
    /// <summary>
    /// Builds one record from the current reader row. Every string column is trimmed, and Id is
    /// taken from the TimeEntryId column. It is private and is used only as the delegate passed to
    /// LegacyParser.ListAsync below.
    /// </summary>
    private static TimeEntry Parser(
        System.Data.DataReaderParserContext Context
    ) => new()
    {
        Id = Context.TryParseString(Column.TimeEntryId, Trim: true),
        MatterId = Context.TryParseString(Column.MatterId, Trim: true),
        TimeKeeperId = Context.TryParseString(Column.TimeKeeperId, Trim: true),
        TemplateId = Context.TryParseString(Column.TimeEntryDescriptionTemplateId, Trim: true),
        TransactionId = Context.TryParseString(Column.ARDocumentId, Trim: true),
        ApprovedBy_UserId = Context.TryParseString(Column.ApprovedBy_UserId, Trim: true),
        IncomeAccountId = Context.TryParseString(Column.IncomeAccountId, Trim: true),
        ExpenseAccountId = Context.TryParseString(Column.ExpenseAccountId, Trim: true),
        InvoiceStatus = InvoiceStatuses.Parse(Context.TryParseString(Column.InvoiceStatusId, Trim: true)),
        InvoiceApprovalStatus = InvoiceApprovalStatuses.Parse(Context.TryParseLong(Column.InvoiceApproval)),
        Date = Context.TryParseDateOnly(Column.TimeEntryDate).OldIsNull(default),
        IsInvoiced = Context.TryParseBool(Column.Invoiced),
        DisplayOrder = Context.TryParseLong(Column.DisplayOrder),
        Description = Context.TryParseString(Column.TimeEntryDescription, Trim: true),
        Memo = Context.TryParseString(Column.TimeEntryMemo, Trim: true),
        DurationBilledHours = Context.TryParseTimeSpan(Column.DurationBilledHours, TimeSpanFormat.Hours),
        DurationActualHours = Context.TryParseTimeSpan(Column.DurationActualHours, TimeSpanFormat.Hours),
        RateBill = Context.TryParseDecimal(Column.RateBill),
        RateCost = Context.TryParseDecimal(Column.RateCost),
        Custom_TimeEntry_Flag1 = Context.TryParseString(Column.Custom_TimeEntry_Flag1, Trim: true),
        Custom_TimeEntry_Flag2 = Context.TryParseString(Column.Custom_TimeEntry_Flag2, Trim: true),
        Custom_TimeEntry_Flag3 = Context.TryParseString(Column.Custom_TimeEntry_Flag3, Trim: true),
        Custom_TimeEntry_Tax1 = Context.TryParseString(Column.Custom_TimeEntry_Tax1, Trim: true),
        Custom_TimeEntry_Tax2 = Context.TryParseString(Column.Custom_TimeEntry_Tax2, Trim: true),
        Custom_TimeEntry_Tax3 = Context.TryParseString(Column.Custom_TimeEntry_Tax3, Trim: true),
        Custom_TimeEntry_Other1 = Context.TryParseString(Column.Custom_TimeEntry_Other1, Trim: true),
        Custom_TimeEntry_Other2 = Context.TryParseString(Column.Custom_TimeEntry_Other2, Trim: true),
        Custom_TimeEntry_Other3 = Context.TryParseString(Column.Custom_TimeEntry_Other3, Trim: true),
        Created_At = Context.TryParseDateOnly(Column.Created_At).OldIsNull(default),
        Updated_At = Context.Updated_At(Column.Updated_At),
    };
    /// <summary>
    /// Declared new to hide the LegacyBase member of the same name, so callers get typed TimeEntry
    /// records. The token is forwarded unchanged.
    /// </summary>
    public static new System.Collections.Generic.IAsyncEnumerable<TimeEntry> ListAsync(
        System.String ConnectionString,
        UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        System.Threading.CancellationToken Token = default
    )
    {
        var query = Database.TimeEntry;
        // The result of LegacyParser.ListAsync is returned as is, so enumeration and cancellation
        // follow that method's behavior.
        return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<TimeEntry>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
