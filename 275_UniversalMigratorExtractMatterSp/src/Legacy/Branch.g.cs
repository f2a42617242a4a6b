namespace UniversalMigrator.Extract.MatterSphere.Legacy;

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record Branch : LegacyRecord<long>
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    /// <summary>
    /// Identifies the (default) manager for the branch.
    /// </summary>
    public required long? ManagerUserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);

    #region ListAsync

    private static Branch Parser(DataReaderParserContext Context) => new Branch
    {
        Id = Context.TryParseLong(SQL.Text.brid0()),
        ReferenceCode = Context.TryParseString(SQL.Text.brfileno1(), true!),
        Subject = Context.TryParseString(SQL.Text.brname2(), true!),
        Description = Context.TryParseString(SQL.Text.brdescr3(), true!),
        ManagerUserId = Context.TryParseLong(SQL.Text.brmanagerid4()).DefaultIsNull(0L),
    };

    public static IAsyncEnumerable<Branch> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string CommandText = SQL.Text.br();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    #endregion
}
