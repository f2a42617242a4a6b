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
/// High level entity representing the client table structure.
/// </summary>
internal record Client : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
    public required string ReferenceCode { get; init; }

    public required string ClientTypeId { get; init; }

    /// <summary>
    /// Client full name.
    /// </summary>
    public required string FullName { get; init; }

    public required string SpecialNote { get; init; }

    public required bool IsPreClient { get; init; }

    public required long? BranchId { get; init; }

    public required long? FeeUserId { get; init; }

    /// <summary>
    /// Stop Reason.
    /// </summary>
    public required string StopReason { get; init; }

    public required long? DefaultContactId { get; init; }

    public required long? DefaultAddressId { get; init; }

    public required string MarketingSourceId { get; init; }

    public required long? SourceUserId { get; init; }

    public required long? SourceContactId { get; init; }

    public required string NickName { get; init; }

    public required string ClientStatusId { get; init; }

    public required DateTime? Created_At { get; init; }

    public required DateTime? Updated_At { get; init; }

    public required long? Created_By { get; init; }

    public required long? Updated_By { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.ReferenceCode);

    #region ListAsync

    private static Client Parser(DataReaderParserContext Context) => new Client
    {
        Id = Context.TryParseLong(SQL.Text.clcode0()),
        ReferenceCode = Context.TryParseString(SQL.Text.clref1(), true!),
        ClientTypeId = Context.TryParseString(SQL.Text.cltype2(), true!),
        FullName = Context.TryParseString(SQL.Text.clname3(), true!),
        BranchId = Context.TryParseLong(SQL.Text.brid0()).DefaultIsNull(0L),
        FeeUserId = Context.TryParseLong(SQL.Text.clfeeearner5()).DefaultIsNull(0L),
        SpecialNote = Context.TryParseString(SQL.Text.clspecialnote6(), true!),
        IsPreClient = Context.TryParseBool(SQL.Text.cleprecl7()),
        DefaultContactId = Context.TryParseLong(SQL.Text.cldefconid8()),
        DefaultAddressId = Context.TryParseLong(SQL.Text.cldefaddrid9()),
        MarketingSourceId = Context.TryParseString(SQL.Text.clsource10(), true!),
        SourceContactId = Context.TryParseLong(SQL.Text.clsourceconid11()),
        SourceUserId = Context.TryParseLong(SQL.Text.clsourceuserid12()),
        ClientStatusId = Context.TryParseString(SQL.Text.clstatus13(), true!),
        StopReason = Context.TryParseString(SQL.Text.clstopreason14(), true!),
        NickName = Context.TryParseString(SQL.Text.clnickname15(), true!),
        Created_At = Context.Created(SQL.Text.coreCreatedOn16()),
        Updated_At = Context.Updated(SQL.Text.coreUpdatedOn17()),
        Created_By = Context.CreatedBy(SQL.Text.coreCreatedBy18()),
        Updated_By = Context.UpdatedBy(SQL.Text.coreUpdatedBy19()),
    };

    public static IAsyncEnumerable<Client> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string CommandText = SQL.Text.cl();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
    }

    #endregion
}
