/*
 * Reads the Elite origination, origination-role and related-party participation records. Each
 * record's ListAsync hands a fixed SQL statement, its own Parser and the connection details to
 * LegacyParser.ListAsync, which yields one parsed record per row. Each Parser reads columns by its
 * properties' names via nameof. A query must therefore select columns under exactly those names,
 * and the statements do so through aliases or Select *.
 */
namespace UniversalMigrator.Extract.Elite.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

// The readers of the origination and related-party records: each runs the query that its record's
// comment gives and reads the columns under the names that query selects.

internal partial record MatterOrigination
{
    /// <summary>
    /// MatterId, MatterOriginationRoleId and UserId hold the Subject text of the Master rows that
    /// the query joins by key, not the keys themselves. MatterOriginationRoleId thus has the same
    /// form as MatterOriginationRole.Id, whose Parser also reads Subject.
    /// </summary>
    private static MatterOrigination Parser(DataReaderParserContext Context) => new()
    {
        MatterId = Context.TryParseString(nameof(MatterId), true)!,
        MatterOriginationRoleId = Context.TryParseString(nameof(MatterOriginationRoleId), true)!,
        UserId = Context.TryParseString(nameof(UserId), true)!,
        DateFrom = Context.TryParseDateTime(nameof(DateFrom)),
        DateTill = Context.TryParseDateTime(nameof(DateTill)),
        Percentage = Context.TryParseDecimal(nameof(Percentage)),
    };

    public static IAsyncEnumerable<MatterOrigination> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The left joins keep every origination row even when a key has no Master row. Each join
        // has its own alias, so the three Subject columns can be selected under the three names
        // the Parser reads.
        const string Statement = "Select ma.Subject as MatterId, mor.Subject as MatterOriginationRoleId, m.Subject as UserId, mo.DateFrom, mo.DateTill, mo.Percentage from Matter_Origination mo left join Master ma on ma.Master_Key = mo.MatterKey left join Master mor on mor.Master_Key = mo.MatterOriginationRoleKey left join Master m on m.Master_Key = mo.UserKey";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
    }
}

internal partial record MatterOriginationRole
{
    /// <summary>
    /// Id and Subject are both read from the single Subject column, so a role's id is its subject
    /// text, and two roles with the same subject get equal ids.
    /// </summary>
    private static MatterOriginationRole Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(nameof(Subject), true)!,
        Subject = Context.TryParseString(nameof(Subject), true)!,
    };

    public static IAsyncEnumerable<MatterOriginationRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Statement = "Select mor.Subject from matter_originationrole mor";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
    }
}

internal partial record MatterParticipatingRelatedPartyContact
{
    /// <summary>
    /// Select * returns the table's own column names, so every nameof here must match a column of
    /// Matter_ParticipatingRelatedPartyContact exactly. The two timestamps are passed through
    /// OldIsNull after parsing. The strings read without the ! assertion keep a nullable type.
    /// </summary>
    private static MatterParticipatingRelatedPartyContact Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        RelatedPartyId = Context.TryParseLong(nameof(RelatedPartyId)),
        MatterId = Context.TryParseString(nameof(MatterId), true)!,
        Role = Context.TryParseString(nameof(Role), true)!,
        __Unknown_PartyTypeId = Context.TryParseString(nameof(__Unknown_PartyTypeId), true),
        MatterParticipatingRelatedPartyContactRole1Id = Context.TryParseString(nameof(MatterParticipatingRelatedPartyContactRole1Id), true),
        MatterParticipatingRelatedPartyContactRole2Id = Context.TryParseString(nameof(MatterParticipatingRelatedPartyContactRole2Id), true),
        Created_At = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
        Updated_At = Context.TryParseDateTime(nameof(Updated_At)).OldIsNull(),
        Created_By = Context.TryParseString(nameof(Created_By), true),
        Updated_By = Context.TryParseString(nameof(Updated_By), true),
    };

    public static IAsyncEnumerable<MatterParticipatingRelatedPartyContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Statement = "Select * from Matter_ParticipatingRelatedPartyContact as mprpc";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
    }
}

internal partial record MatterParticipatingRelatedPartyContactRole1
{
    /// <summary>
    /// Like MatterOriginationRole, both Role1 and Role2 take their Id and Subject from the one
    /// selected Subject column, so each id is the role's subject text.
    /// </summary>
    private static MatterParticipatingRelatedPartyContactRole1 Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(nameof(Subject), true)!,
        Subject = Context.TryParseString(nameof(Subject), true)!,
    };

    public static IAsyncEnumerable<MatterParticipatingRelatedPartyContactRole1> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Statement = "Select mpcr1.Subject from matter_participatingrelatedpartycontactrole1 mpcr1";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
    }
}

internal partial record MatterParticipatingRelatedPartyContactRole2
{
    private static MatterParticipatingRelatedPartyContactRole2 Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString(nameof(Subject), true)!,
        Subject = Context.TryParseString(nameof(Subject), true)!,
    };

    public static IAsyncEnumerable<MatterParticipatingRelatedPartyContactRole2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string Statement = "Select mpcr2.Subject from matter_participatingrelatedpartycontactrole2 mpcr2";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Statement, Token);
    }
}
