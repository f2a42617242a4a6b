/*
 * Reads legacy matter value rows and turns each one into an immutable audited record. ListAsync
 * passes the table's query and the private Parser to LegacyParser.ListAsync and returns the
 * results as an async sequence. Parser is called once per row with a DataReaderParserContext that
 * reads named columns. Debugger output adds the total amount and description to the base display.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;
internal partial record MatterValue : AuditRecord
{
    public required long DisplayOrder { get; init; }
    /// <summary>
    /// Only the two dates are nullable; the amounts, flag and strings are required non-null values.
    /// </summary>
    public required DateOnly? Date_From { get; init; }
    public required DateOnly? Date_Till { get; init; }
    /// <summary>
    /// The three amounts are stored as read from their own columns, so Amount_Due is not computed
    /// here from Amount_Total and Amount_Reduction.
    /// </summary>
    public required decimal Amount_Total { get; init; }
    public required decimal Amount_Reduction { get; init; }
    public required decimal Amount_Due { get; init; }
    public required string MatterValueCodeId { get; init; }
    public required string PartyId { get; init; }
    public required string MatterId { get; init; }
    public required string NameId { get; init; }
    public required string Description { get; init; }
    public required string BillToNameId { get; init; }
    public required bool NoCharge { get; init; }

    /// <summary>
    /// Adds Amount_Total as a postfix and Description as data after whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Postfix.Add(Amount_Total)
        .Data.Add(Description);
    /// <summary>
    /// Maps one row by reading each column through TableDefinition names. The audit fields come
    /// from the context's shared helpers, not from columns named here.
    /// </summary>
    static MatterValue Parser(
        DataReaderParserContext Context
        ) => new()
        {
            Id = Context.Id(TableDefinition.Column_Id),
            DisplayOrder = Context.TryParseLong(TableDefinition.Column_DisplayOrder),
            Date_From = Context.TryParseDateOnly(TableDefinition.Column_Date_From)
                .OldIsNull(default),
            Date_Till = Context.TryParseDateOnly(TableDefinition.Column_Date_Till)
                .OldIsNull(default),
            Amount_Total = Context.TryParseDecimal(TableDefinition.Column_Amount_Total),
            Amount_Reduction = Context.TryParseDecimal(TableDefinition.Column_Amount_Reduction),
            Amount_Due = Context.TryParseDecimal(TableDefinition.Column_Amount_Due),
            MatterValueCodeId = Context.TryParseString(TableDefinition.Column_MatterValueCodeId, DiscardEmpty: true),
            PartyId = Context.TryParseString(TableDefinition.Column_PartyId, DiscardEmpty: true),
            MatterId = Context.TryParseString(TableDefinition.Column_MatterId, DiscardEmpty: true),
            NameId = Context.TryParseString(TableDefinition.Column_NameId, DiscardEmpty: true),
            Description = Context.TryParseString(TableDefinition.Column_Description, DiscardEmpty: true),
            BillToNameId = Context.TryParseString(TableDefinition.Column_BillToNameId, DiscardEmpty: true),
            NoCharge = Context.TryParseBool(TableDefinition.Column_NoCharge),

            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By_StaffId = Context.Created_By_StaffId(),
            Updated_By_StaffId = Context.Updated_By_StaffId()
        };
    /// <summary>
    /// The connection string and type choose the source database, and Token is passed through so
    /// the caller can cancel the read.
    /// </summary>
    public static IAsyncEnumerable<MatterValue> ListAsync(
       string ConnectionString,
       DatabaseConnectionType ConnectionType,
       CancellationToken Token = default
        )
    {
        // The table's query is sent as it is, with no filter or paging added.
        string ActualCommand = TableDefinition.Query;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            ActualCommand,
            Token);
    }
}
