/*
 * Loads matters from the Matters table, keeping only rows whose Archived column is 0, as records
 * carrying the owning contact id, the Key column as reference code, the description and an active
 * flag. ListAsync passes that query and Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EDocs.Legacy;

internal record Matter : LegacyRecord<long>
{
    public required long ContactId { get; init; }

    public required string ReferenceCode { get; init; }

    public required string Description { get; init; }

    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.Add(ReferenceCode);
    }

    /// <summary>
    /// Both string columns are mandatory because they are read with throwOnMissing set to true;
    /// IsActive is not read from a column of its own but is derived from the Archived column
    /// through TryParseIsActiveFromDisabled.
    /// </summary>
    private static Matter Parser(DataReaderParserContext Context)
    {
        return new Matter
        {
            Id = Context.TryParseSystemId(),
            ContactId = Context.TryParseLong(KnownColumnNames.ContactId),
            ReferenceCode = Context.TryParseString(KnownColumnNames.Key, throwOnMissing: true),
            Description = Context.TryParseString(KnownColumnNames.Description, throwOnMissing: true),
            IsActive = Context.TryParseIsActiveFromDisabled(KnownColumnNames.Archived)
        };
    }

    public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
    {
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT * FROM [Matters] WHERE [Archived] = 0", Token);
    }
}
