/*
 * Loads relations between two contacts from CONTACTREL as ContactRelatedContact records through
 * LegacyParser.ListAsync. Each record also carries a creation time and a creator, exposed through
 * ICreated_At and ICreated_By, and either may be null.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// Id is only the (parent, child) pair, so the relation type held in ContactRelatedContactTypeId is
/// not part of the key.
/// </summary>
internal record ContactRelatedContact : LegacyRecord<(long, long)>, ICreated_At, ICreated_By
{
    public required long ParentContactId { get; init; }
    public required long ChildContactId { get; init; }
    public required string ContactRelatedContactTypeId { get; init; }
    public required DateTime? Created_At { get; init; }
    public required long? Created_By { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ContactRelatedContactTypeId);
    }

    /// <summary>
    /// The creation fields come from Context.Created and Context.CreatedBy on the unaliased
    /// CREATE_DATE and CREATE_BY columns, not from the TryParse helpers.
    /// </summary>
    private static ContactRelatedContact Parser(DataReaderParserContext Context)
    {
        var ParentContactId = Context.TryParseLong("ParentContactId");
        var ChildContactId = Context.TryParseLong("ChildContactId");

        return new ContactRelatedContact()
        {
            Id = (ParentContactId, ChildContactId),
            ParentContactId = ParentContactId,
            ChildContactId = ChildContactId,
            ContactRelatedContactTypeId = Context.TryParseString("ContactRelatedContactTypeId")!,
            Created_At = Context.Created("CREATE_DATE"),
            Created_By = Context.CreatedBy("CREATE_BY")
        };
    }

    public static IAsyncEnumerable<ContactRelatedContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // ContactID becomes ParentContactId and RelatedContact becomes ChildContactId, so the
        // direction of the relation follows the source row. RelFlag is read as the relation type.
        string Command = "SELECT ContactID as ParentContactId, RelatedContact as ChildContactId, RelFlag as ContactRelatedContactTypeId, CREATE_DATE, CREATE_BY FROM CONTACTREL";

        return LegacyParser.ListAsync<ContactRelatedContact>(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
