/*
 * Turns rows of the legacy entity context query into EntityContext records and lists all of them.
 * The static Parser is passed as the row mapper to LegacyParser.ListAsync, together with the
 * unfiltered BaseSelect.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal partial record EntityContext
{
    /// <summary>
    /// Reads one row. MoreThanOne uses TryParseBool rather than the Y/N reader used for Entity.
    /// Number is passed through DefaultIsNull with 0L.
    /// </summary>
    private static EntityContext Parser(DataReaderParserContext context)
    {
        return new EntityContext
        {
            Id = context.Id(EntityContext_.ID),
            LinkId = context.LinkId(EntityContext_.LINK_ID),
            Role = context.TryParseString(EntityContext_.Role),
            MoreThanOne = context.TryParseBool(EntityContext_.MoreThanOne),
            Number = context.TryParseLong(EntityContext_.Number).DefaultIsNull(0L),
        };
    }

    /// <summary>
    /// Lists all <see cref="EntityContext"/> records without any restrictions.
    /// </summary>
    /// <param name="ConnectionString">The connection to the database.</param>
    /// <param name="ConnectionType">The type of database connection.</param>
    public static IAsyncEnumerable<EntityContext> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // No filter is added, so every row selected by BaseSelect is included.
        string query = EntityContext_.BaseSelect;
        return LegacyParser.ListAsync<EntityContext>(ConnectionString, ConnectionType, Parser, query, Token);
    }
    
}
