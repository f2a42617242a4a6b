/*
 * Builds the list of distinct adverse-party types from the legacy AdverseParty table, each as a
 * record whose Id and Subject hold the same type text. ListAsync runs a DISTINCT query through
 * LegacyParser.ListAsync with Parser as the row mapping, then drops records whose Id fails
 * IsNotBlank.
 */
namespace UniversalMigrator.Extract.TrialWorks.Legacy;

using System;
using System.Buffers;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>Represents a <strong>Subject</strong>, related to a <see cref="ContactCategory"/> via the <c>ContactCategory_AdverseParty</c> relationship.</summary>
/// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/AdverseParty.htm"><c>AdverseParty (Table)</c></see>.</remarks>
/// <seealso cref="ContactCategory"/>
internal record ContactCategory_AdverseParty : LegacyRecord<string>, IEquatable<ContactCategory_AdverseParty>
{
    /// <summary>
    /// Always equal to Id, because Parser fills both from the same column value.
    /// </summary>
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    static ContactCategory_AdverseParty Parser(DataReaderParserContext Context)
    {
        string columnId = Context.TryParseString("AdversePartyType", true);
        // The type text serves as both key and subject; for example, a type of "Insurer" yields Id
        // and Subject both "Insurer".
        return new ContactCategory_AdverseParty
        {
            Id = columnId,
            Subject = columnId,
        };
    }

    public static IAsyncEnumerable<ContactCategory_AdverseParty> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // DISTINCT removes duplicate types in the database, so each type arrives once, before any
        // filtering.
        const string sql = "SELECT DISTINCT AdversePartyType FROM dbo.AdverseParty";
        // The IsNotBlank check runs after parsing, so a blank type returned by the query never
        // becomes a category.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token).Where(x => x.Id.IsNotBlank());
    }
}
