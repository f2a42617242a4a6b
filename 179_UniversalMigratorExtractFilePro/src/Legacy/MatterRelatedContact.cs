/*
 * Lists matter-to-contact links from Matt_Rela, with each row giving a matter code, a relationship
 * and a related contact code. ListAsync supplies the query and the static Parser to
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// The key is a three-part tuple of matter, relationship and contact.
/// </summary>
record MatterRelatedContact : LegacyRecord<(string, string, string)>
{
    public required string MatterId { get; init; }

    public required string ContactId { get; init; }

    public required string Role { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The display shows the matter and contact but not the role.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([MatterId, ContactId]);
    }

    static MatterRelatedContact Parser(DataReaderParserContext Context)
    {
        var matterId = Context.TryParseString("REF_CODE", true);

        var relationship = Context.TryParseString("Relationship", true);

        var contactId = Context.TryParseString("Rel_REF_CODE", true);

        var result = new MatterRelatedContact
        {
            Id = (matterId, relationship, contactId),
            MatterId = matterId,
            ContactId = contactId,
            Role = relationship
        };

        return result;
    }

    public static IAsyncEnumerable<MatterRelatedContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var statement = "SELECT REF_CODE, [Relationship], [Rel_REF_CODE] FROM Matt_Rela";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, statement, Token);
    }
}
