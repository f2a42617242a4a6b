/*
 * Converts legacy disbursement rows into Disbursement records with typed category, billing and
 * money fields. Two lookup classes turn the numeric Type and Billed columns into enum values, and
 * any code they do not list, including null, becomes Unknown. Parser builds each record from a
 * DataReaderParserContext. ListAsync passes that parser and the record's name to
 * LegacyParser.ListAsync, which streams the results asynchronously.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class DisbursementTypes
{
    /// <summary>
    /// Codes 1 to 4 map to the four disbursement kinds. Null, 0 or any other value, such as 5,
    /// gives Unknown.
    /// </summary>
    public static DisbursementType Parse(long? Input) =>
        Input switch
        {
            1 => DisbursementType.IncurredDisbursement,
            2 => DisbursementType.AnticipatedDisbursement,
            3 => DisbursementType.ContingentDisbursement,
            4 => DisbursementType.OfficeExpense,
            _ => DisbursementType.Unknown
        };
}

internal static class BillableTypes
{
    /// <summary>
    /// Unlike the disbursement codes, this range starts at 0, so 0 means NonBillable rather than
    /// Unknown. Null or 5 gives Unknown.
    /// </summary>
    public static BillableType Parse(long? Input) =>
        Input switch
        {
            0 => BillableType.NonBillable,
            1 => BillableType.Billable,
            2 => BillableType.WriteOff,
            3 => BillableType.Billed,
            4 => BillableType.Drafted,
            _ => BillableType.Unknown
        };
}

internal record Disbursement : AuditRecord<long>
{
    public required long DisbursementGroupId { get; init; }

    /// <summary>
    /// This id, MatterId and SupplierId are nullable, and Parser runs each of them through
    /// DefaultIsNull(0). GlBankAccountId is read without that step.
    /// </summary>
    public required long? DisbursementCategoryId { get; init; }

    public required long? MatterId { get; init; }

    public required long? SupplierId { get; init; }

    public required long? GlBankAccountId { get; init; }

    public required DisbursementType Type { get; init; }

    /// <summary>
    /// This value is filled from the Billed column, not from a column named Billable.
    /// </summary>
    public required BillableType Billable { get; init; }

    public required DateTime Date { get; init; }

    public required string ReferenceCode { get; init; }

    public required string Description { get; init; }

    /// <summary>
    /// Units is nullable and passes through DefaultIsNull(0.0m). Total and Tax are read directly as
    /// non-nullable decimals.
    /// </summary>
    public required decimal? Units { get; init; }

    public required decimal Total { get; init; }

    public required decimal Tax { get; init; }

    /// <summary>
    /// Puts Type in the type slot, Description in the data slot and the billing state in the status
    /// slot of the base display.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                    .Type
                    .Add(Type)
                    .Data
                    .Add(Description)
                    .Status
                    .Add(Billable);
    }

    /// <summary>
    /// Type and Billed are read as nullable longs and mapped through the lookup classes. An
    /// unexpected code such as 9 therefore becomes Unknown, because the switch expressions never
    /// throw.
    /// </summary>
    private static Disbursement Parser(DataReaderParserContext Context) =>
        new Disbursement
        {
            Id = Context.TryParseLong("Id"),
            DisbursementGroupId = Context.TryParseLong("DisbursementGroupId"),
            MatterId = Context.TryParseLong("MatterId").DefaultIsNull(0),
            DisbursementCategoryId = Context.TryParseLong("DisbursementCategoryId").DefaultIsNull(0),
            SupplierId = Context.TryParseLong("SupplierId").DefaultIsNull(0),
            GlBankAccountId = Context.TryParseLong("GlBankAccountId"),
            Type = DisbursementTypes.Parse(Context.TryParseLong("Type")),
            Billable = BillableTypes.Parse(Context.TryParseLong("Billed")),
            ReferenceCode = Context.TryParseString("ReferenceCode"),
            Description = Context.TryParseString("Description"),
            Date = Context.TryParseDateTime("Date"),
            Units = Context.TryParseDecimal("Units").DefaultIsNull(0.0m),
            Total = Context.TryParseDecimal("Total"),
            Tax = Context.TryParseDecimal("Tax"),
            UniqueId = Context.UniqueId("Hashkeyup"),
            Created_At = Context.CreatedOn("CreatedOn"),
            Updated_At = Context.LastUpdatedOn("LastUpdatedOn"),
            Created_By_UserName = Context.CreatedBy("CreatedBy"),
            Updated_By_UserName = Context.LastUpdatedBy("LastUpdatedBy")
        };

    public static IAsyncEnumerable<Disbursement> ListAsync(string ConnectionString,
                                                           DatabaseConnectionType ConnectionType,
                                                           CancellationToken Token = default)
    {
        // This evaluates to "Disbursement", so renaming the record changes the query text.
        var sqlText = nameof(Disbursement);

        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      sqlText,
                                      Token);
    }
}
