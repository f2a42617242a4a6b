/*
 * Reads rows of the TASKENTRY table into TaskEntry records and drops rows whose Id is 0. Parser
 * reads each column named after an upper-cased property. The exception is Created_At, which
 * TryParseCustomDateTime builds from a day-count column and a time column. The whole row is also
 * kept in Raw_Content.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

using global::System;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Linq;
using global::System.Text;
using global::System.Threading;
using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Storage.Legacy;

internal record TaskEntry : LegacyBase<Int64>, IEquatable<TaskEntry>
{
    public required String Matter_Id { get; init; }

    public required String? Contact_Id { get; init; }

    public required String Note_1 { get; init; }

    public required String Note_2 { get; init; }

    public required Int64? AssignedBy_UserId { get; init; }

    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// The debugger text ends with the matter and contact ids, so tasks can be told apart by the
    /// records they link to.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(this.Matter_Id, nameof(this.Matter_Id))
           .Postfix.AddExpression(this.Contact_Id, nameof(this.Contact_Id));

    private static TaskEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id).ToUpperInvariant()),
        Matter_Id = Context.TryParseString(nameof(Matter_Id).ToUpperInvariant())!,
        Contact_Id = Context.TryParseString(nameof(Contact_Id).ToUpperInvariant())!,
        AssignedBy_UserId = Context.TryParseLong(nameof(AssignedBy_UserId).ToUpperInvariant()).DefaultIsNull(0),
        Note_1 = Context.TryParseString(nameof(Note_1).ToUpperInvariant())!,
        Note_2 = Context.TryParseString(nameof(Note_2).ToUpperInvariant())!,
        Created_At = Context.TryParseCustomDateTime($"{nameof(Created_At).ToUpperInvariant()}_D", $"{nameof(Created_At).ToUpperInvariant()}_T"),
        Raw_Content = Context.TryParseAllValues()
    };

    public static IAsyncEnumerable<TaskEntry> ListAsync(String ConnectionString,
       DatabaseConnectionType ConnectionType,
       CancellationToken Token = default)
    {
        var TableName = nameof(TaskEntry).ToUpperInvariant();

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token)
           .WhereIdIsNotDefaultAsync();
    }
}
