/*
 * Reads every row of the MatterRelatedDefendant table and turns each row into a
 * MatterRelatedDefendant record. ListAsync builds the SELECT text and hands it, with the
 * connection details and the static Parser, to LegacyParser.ListAsync. Parser maps one row's
 * columns onto the shared MatterParticipantBase fields. Unlike the other participant readers in
 * this folder, this one selects and parses all twelve fields, including the role, the primary flag
 * and the date range.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record MatterRelatedDefendant : MatterParticipantBase
{
    /// <summary>
    /// Each field is looked up by nameof, so every property name must match a column name in the
    /// SELECT list. Renaming a property without renaming its column breaks that lookup.
    /// </summary>
    static MatterRelatedDefendant Parser(DataReaderParserContext Context)
    {
        MatterRelatedDefendant RetVal = new MatterRelatedDefendant
        {
            Id = Context.TryParseLong(nameof(Id)),
            MatterId = Context.TryParseLong(nameof(MatterId)),
            ContactKind = Context.ParseContactKind(nameof(ContactKind)),
            ContactId = Context.TryParseLong(nameof(ContactId)).ZeroIsNull(),
            ContactRoleId = Context.TryParseLong(nameof(ContactRoleId)).ZeroIsNull(),
            IsPrimary = Context.TryParseBool(nameof(IsPrimary)),
            DateFrom = Context.TryParseDateTime(nameof(DateFrom)).OldIsNull(),
            DateTill = Context.TryParseDateTime(nameof(DateTill)).OldIsNull(),
            Created_ById = Context.TryParseLong(nameof(Created_ById)),
            Created_At = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
            Updated_ById = Context.TryParseLong(nameof(Updated_ById)),
            Updated_At = Context.TryParseDateTime(nameof(Updated_At)).OldIsNull()
        };
        return RetVal;
    }

    public static new IAsyncEnumerable<MatterRelatedDefendant> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string Query = """
            /*lang=sql*/
            SELECT
                [Id], -- PK
                [MatterId], -- fk to Matter.Id, indexed
                [ContactKind], -- BlockID: 11375 (contact kind)
                [ContactId], -- fk to EntityContact.ID (if Contact.KindId is 1) or InsuranceCo.Id (if Contact.KindId is 2) or ExpertContact.Id or Hospital.Id, indexed
                [ContactRoleId], -- fk to Defendant_Role
                [IsPrimary],
                [DateFrom],
                [DateTill],
                [Created_ById],
                [Created_At],
                [Updated_ById],
                [Updated_At]
            FROM MatterRelatedDefendant
            """;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
