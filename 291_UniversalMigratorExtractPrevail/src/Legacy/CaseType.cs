/*
 * Reads case types for exchange profile 1 from the legacy CaseTypes table and returns them as
 * CaseType records. ListAsync supplies the query and passes Parser to LegacyParser.ListAsync, so
 * the column names Parser reads must match the query's select list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy;

internal record CaseType : LegacyRecord<string>
{
    public required string PracticeAreaId { get; init; }
    public required string Name { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name);
    /// <summary>
    /// The CaseType column serves as both Id and Name, so a row with CaseType 'X' gives Id 'X' and
    /// Name 'X'. PracticeAreaId comes from CaseCategoryCode.
    /// </summary>
    private static CaseType Parser(DataReaderParserContext Context)
    {
        string? Id = Context.TryParseString(
                               "CaseType",
                               ValidateConnectionType: true);
        return new()
        {
            Id = Id,
            Name = Id,
            PracticeAreaId = Context.TryParseString(
                                         "CaseCategoryCode",
                                         ValidateConnectionType: true)!,
        };
    }
    public static IAsyncEnumerable<CaseType> ListAsync(string ConnectionString,
                                                       DatabaseConnectionType ConnectionType,
                                                       CancellationToken Token = default)
    {
        // Only rows with ExchangeProfileID = 1 are listed; a column added here has no effect
        // unless Parser also reads it.
        string SqlString = """
                           select 	CaseType,
                           		CaseCategoryCode
                           from 	CaseTypes
                           where 	ExchangeProfileID = 1
                           
                           """;
        return LegacyParser.ListAsync(ConnectionString,
                                      ConnectionType,
                                      Parser,
                                      SqlString,
                                      Token);
    }
}
