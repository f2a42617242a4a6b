/*
 * Carries one fee activity as a record of init-only properties, so values are fixed once
 * initialization ends. GUID references are held as strings. Time, rate, unit and tax amounts are
 * decimals. Flags cover deletion, timing and whether tax is included.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;
public record ActivityDetailJson : JsonRecord
{
    public  string FeeGUID           { get; init; }
    public  string MatterGUID        { get; init; }
    public  string TaxCodeGUID       { get; init; }
    public  string TaskCodeGUID      { get; init; }
    public  DateTimeOffset TransactionDate   { get; init; }
    public  string TransactionNumber { get; init; }
    public  bool Deleted             { get; init; }
    /// <summary>
    /// Kept as raw text, unlike TransactionDate, so no date parsing or offset handling happens for
    /// it.
    /// </summary>
    public  string DeletedDate       { get; init; }
    public  string DeletedDetails    { get; init; }
    public  long RateId              { get; init; }
    public  decimal RatePerHour         { get; init; }
    /// <summary>
    /// Elapsed time and unit size are decimals, so fractional seconds are kept without
    /// floating-point rounding.
    /// </summary>
    public  decimal SecondsElapsed      { get; init; }
    public  decimal SecondsPerUnit      { get; init; }
    public  decimal FeeUnits            { get; init; }
    public  decimal FeeHoursQuantity    { get; init; }
    public  bool Timed               { get; init; }
    public  long CalculationMode     { get; init; }
    public  bool IncTax              { get; init; }
    public  decimal TotalIncTax         { get; init; }
    public  decimal TotalExTax          { get; init; }
    public  decimal TotalTax            { get; init; }
    public  string BillingDescription { get; init; }
    public  string Memo              { get; init; }
    /// <summary>
    /// The value -1 is named NotBillable in BillingModes.
    /// </summary>
    public  long BillingMode         { get; init; }
    public  string WorkDoneByStaffGUID { get; init; }
    public  long RowVersion          { get; init; }
    public  string TaxCode             { get; init; }
    public  string TaskName            { get; init; }
    public  string InvoiceGUID             { get; init; }
    public  string InvoiceTransactionNumber { get; init; }
    public  string CreatedByStaffId          { get; init; }
}
