/*
 * Loads contact type codes and their enabled flag from CONTACTTYPES, with each record keyed by its
 * own code.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record ContactType : LegacyRecord<string>
{
    public required string ReferenceCode { get; init; }
    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode);
    }

    /// <summary>
    /// Code is read twice, once for Id and once for ReferenceCode, so both hold the same parsed
    /// value.
    /// </summary>
    private static ContactType Parser(DataReaderParserContext Context)
    {
        return new ContactType()
        {
            Id = Context.TryParseString("Code")!,
            ReferenceCode = Context.TryParseString("Code")!,
            IsActive = Context.TryParseBool("Active")
        };
    }

    public static IAsyncEnumerable<ContactType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // ENABLE is converted to bit and aliased Active, the name Parser reads with TryParseBool.
        // Code keeps its own name.
        string Command = "SELECT Code, CONVERT(bit, [ENABLE]) as Active FROM CONTACTTYPES";

        return LegacyParser.ListAsync<ContactType>(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
