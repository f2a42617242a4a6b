/*
 * Reads the rows of lsCRM_Suffix into immutable Suffix records. ListAsync writes a fixed,
 * unfiltered SELECT that aliases the legacy columns. It passes that query and Parser to
 * LegacyParser.ListAsync and returns the resulting async stream of records.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// Carries the AuditRecord audit fields together with the active flag and the suffix text.
/// </summary>
[UsedImplicitly]
internal record Suffix : AuditRecord
{
    /// <summary>
    ///     Flag indicating if this records is active and should be used for normal processing.
    /// </summary>
    public required Boolean IsActive { get; init; }

    /// <summary>
    ///     🔍 <b>Searchable</b><br/>
    ///     The text of the suffix.
    /// </summary>
    public required String Value { get; init; }

    /// <summary>
    /// Adds the suffix text to the data of the display the base class has built.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value);
    }

    /// <summary>
    /// Maps the current reader row to a Suffix. The text is read through Context.Name under the
    /// alias Value, which the query takes from Value1.
    /// </summary>
    private static Suffix Parser(DataReaderParserContext Context)
    {
        return new Suffix
        {
            Id = Context.Id(),
            IsActive = Context.IsActive(),
            Value = Context.Name("Value"),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By_StaffId = Context.Created_By_StaffId(),
            Updated_By_StaffId = Context.Updated_By_StaffId()
        };
    }

    public static IAsyncEnumerable<Suffix> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The casts turn Active into a boolean for IsActive and CreateDate into a timestamp for
        // Created_At before the values reach Parser.
        var query = """
                    
                    SELECT
                          lsCRM_Suffix.ID                              AS Id
                          , lsCRM_Suffix.LastUpdate                    AS Updated_At
                          , lsCRM_Suffix.LastUpdateUser                AS Updated_By_StaffId
                          , lsCRM_Suffix.`Type`                        AS Type
                          , CAST(lsCRM_Suffix.Active AS BOOLEAN)       AS IsActive
                          , CAST(lsCRM_Suffix.CreateDate AS TIMESTAMP) AS Created_At
                          , lsCRM_Suffix.CreateUser                    AS Created_By_StaffId
                          , lsCRM_Suffix.Value1                        AS Value
                    FROM
                          lsCRM_Suffix;
                    
                    """;
        // Returns, unchanged, the sequence LegacyParser.ListAsync builds from this query, Parser
        // and the token.
        return LegacyParser.ListAsync<Suffix>(ConnectionString, ConnectionType, Parser, query, Token);
    }
}
