/*
 * Reads legacy matter value code rows into audited records through the same query-and-Parser path
 * as the other legacy tables. The stored numeric type is turned into a MatterValueCodeType by
 * MatterValueCodeTypes.Parse. Debugger output shows the type and subject after the base display.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;
internal partial record MatterValueCode : AuditRecord
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required MatterValueCodeType Type { get; init; }
    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Subject);
    /// <summary>
    /// Builds one record per row. Audit fields come from the context helpers.
    /// </summary>
    static MatterValueCode Parser(
        DataReaderParserContext Context
        ) => new()
        {
            Id = Context.Id(TableDefinition.Column_Id),
            IsActive = Context.IsActive(TableDefinition.Column_IsActive),
            Type = MatterValueCodeTypes.Parse(Context.TryParseLong(TableDefinition.Column_Type)),
            ReferenceCode = Context.TryParseString(TableDefinition.Column_ReferenceCode, DiscardEmpty: true),
            Subject = Context.TryParseString(TableDefinition.Column_Subject, DiscardEmpty: true),

            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By_StaffId = Context.Created_By_StaffId(),
            Updated_By_StaffId = Context.Updated_By_StaffId()
        };
    public static IAsyncEnumerable<MatterValueCode> ListAsync(
       string ConnectionString,
       DatabaseConnectionType ConnectionType,
       CancellationToken Token = default
        )
    {
        // The query runs unchanged.
        string ActualCommand = TableDefinition.Query;

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            ActualCommand,
            Token);
    }
}
