namespace UniversalMigrator.Extract.MatterSphere.Legacy;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Client Status lookup table for the client table.
/// </summary>
internal record ClientStatus : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
    public required string ReferenceCode { get; init; }

    public required bool Can_CreateTimeEntry { get; init; }

    public required bool Can_CreateMatter { get; init; }

    public required DateTime? Created_At { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required long? Created_By { get; init; }

    public required long? Updated_By { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.ReferenceCode);

    #region ListAsync

    private static ClientStatus Parser(DataReaderParserContext Context) => new ClientStatus
    {
        Id = Context.TryParseLong(SQL.Text.csid0()),
        ReferenceCode = Context.TryParseString(SQL.Text.csdesc1(), true!),
        Can_CreateTimeEntry = Context.TryParseBool(SQL.Text.cscanaddtime2()),
        Can_CreateMatter = Context.TryParseBool(SQL.Text.cscanaddmatter3()),
        Created_At = Context.Created(SQL.Text.coreCreatedOn16()),
        Updated_At = Context.Updated(SQL.Text.coreUpdatedOn17()),
        Created_By = Context.CreatedBy(SQL.Text.coreCreatedBy18()),
        Updated_By = Context.UpdatedBy(SQL.Text.coreUpdatedBy19()),
    };

    public static IAsyncEnumerable<ClientStatus> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string CommandText = SQL.Text.cs();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    #endregion
}
