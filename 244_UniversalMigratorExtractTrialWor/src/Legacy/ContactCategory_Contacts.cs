/*
 * Builds the list of distinct contact types from the legacy Contacts table, each as a record whose
 * Id and Subject hold the same type text. ListAsync runs a DISTINCT query through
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

/// <summary>Represents a <strong>Subject</strong>, related to a <see cref="ContactCategory"/> via the <c>ContactCategory_Contacts</c> relationship.</summary>
/// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/Contacts.htm"><c>Contacts (Table)</c></see>.</remarks>
/// <seealso cref="ContactCategory"/>
internal record ContactCategory_Contacts : LegacyRecord<string>, IEquatable<ContactCategory_Contacts>
{
    /// <summary>
    /// Always equal to Id, because Parser fills both from the same ContactType value.
    /// </summary>
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    static ContactCategory_Contacts Parser(DataReaderParserContext Context)
    {
        string columnId = Context.TryParseString("ContactType", true);
        // The type text serves as both key and subject; for example, a type of "Witness" yields Id
        // and Subject both "Witness".
        return new ContactCategory_Contacts
        {
            Id = columnId,
            Subject = columnId,
        };
    }

    public static IAsyncEnumerable<ContactCategory_Contacts> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // DISTINCT collapses the many contacts that share a type into one row per type.
        const string sql = "SELECT DISTINCT ContactType FROM dbo.Contacts";
        // The IsNotBlank check runs after parsing, so contacts with no type do not add a blank
        // category.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token).Where(x => x.Id.IsNotBlank());
    }
}
