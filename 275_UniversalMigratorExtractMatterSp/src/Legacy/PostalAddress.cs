/*
 * Reads postal address rows from a legacy database into immutable records keyed by a long Id.
 * ListAsync hands the query text and the private Parser to LegacyParser.ListAsync, which calls
 * Parser with a DataReaderParserContext to build one PostalAddress per row. The four audit
 * properties satisfy the ICreated_At, ICreated_By, IUpdated_At and IUpdated_By interfaces.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record PostalAddress : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
    public required string Street1 { get; init; }

    public required string Street2 { get; init; }

    public required string Street3 { get; init; }

    public required string City { get; init; }

    public required string Region { get; init; }

    public required string PostalCode { get; init; }

    /// <summary>
    /// Nullable because Parser runs the value through DefaultIsNull(0L), the same mapping Team
    /// documents for LeaderUserId, so a zero or missing country becomes null.
    /// </summary>
    public required long? CountryId { get; init; }

    public required string CountryName { get; init; }

    public required DateTime? Created_At { get; init; } // Created_At

    public required DateTime? Updated_At { get; init; } // Updated_At

    public required long? Created_By { get; init; } // Created_By

    public required long? Updated_By { get; init; } // Updated_By

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Appends Street1 after whatever the base record already puts in the debugger display.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street1);
    }

    private static PostalAddress Parser(DataReaderParserContext Context)
    {
        // Every property is required, so this initializer must set all of them; a new property
        // needs a matching line here or the code will not compile.
        return new()
        {
            Id = Context.TryParseLong(a.bo.aqt()),
            Street1 = Context.TryParseString(a.bo.aqu(), true),
            Street2 = Context.TryParseString(a.bo.aqv(), true),
            Street3 = Context.TryParseString(a.bo.aqw(), true),
            City = Context.TryParseString(a.bo.aqx(), true),
            Region = Context.TryParseString(a.bo.aqy(), true),
            PostalCode = Context.TryParseString(a.bo.aqz(), true),
            CountryId = Context.TryParseLong(a.bo.ara()).DefaultIsNull(0L),
            CountryName = Context.TryParseString(a.bo.arb(), true),
            Created_At = Context.Created(a.bo.akp()),
            Created_By = Context.CreatedBy(a.bo.akr()),
            Updated_At = Context.Updated(a.bo.akq()),
            Updated_By = Context.UpdatedBy(a.bo.aks()),
        };
    }

    public static IAsyncEnumerable<PostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var SQL = a.bo.arc();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
