/*
 * Reads team rows from the legacy database into Team records keyed by a long Id, carrying branch,
 * leader, specialization and audit columns. ListAsync passes the query text and the private Parser
 * to LegacyParser.ListAsync, which builds one record per row. TeamMembership reads its TeamId with
 * the same argument that Parser uses for Id here.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record Team : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Parser passes this through DefaultIsNull(0L), so, like LeaderUserId, a zero branch becomes
    /// null.
    /// </summary>
    public required long? BranchId { get; init; }

    public required string Specialization { get; init; }

    /// <summary>
    /// Zero or NULL in the source becomes null, so a team without a leader has no leader link.
    /// </summary>
    public required long? LeaderUserId { get; init; }

    public required DateTime? Created_At { get; init; } // Created_At

    public required DateTime? Updated_At { get; init; } // Updated_At

    public required long? Created_By { get; init; } // Created_By

    public required long? Updated_By { get; init; } // Updated_By

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
    }

    private static Team Parser(DataReaderParserContext Context)
    {
        // For example, a row with leader 0 and branch 3 yields LeaderUserId null and BranchId 3.
        return new()
        {
            Id = Context.TryParseLong(a.bo.ajg()),
            ReferenceCode = Context.TryParseString(a.bo.arm(), true),
            BranchId = Context.TryParseLong(a.bo.abu()).DefaultIsNull(0L),
            LeaderUserId = Context.TryParseLong(a.bo.arn()).DefaultIsNull(0L),
            Specialization = Context.TryParseString(a.bo.aro(), true),
            Created_At = Context.Created(a.bo.akp()),
            Updated_At = Context.Updated(a.bo.akq()),
            Created_By = Context.CreatedBy(a.bo.akr()),
            Updated_By = Context.UpdatedBy(a.bo.aks()),
        };
    }

    public static IAsyncEnumerable<Team> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = a.bo.arp();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
