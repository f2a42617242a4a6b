/*
 * Streams legacy type rows as ContactCategory_Type records that hold only an Id and a Subject,
 * which is read from a column named Subject.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal record ContactCategory_Type : LegacyBase
{
    public required string Subject { get; init; }

    /// <summary>
    /// Adds only Subject to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
      base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    static ContactCategory_Type Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        Subject = Context.TryParseString(nameof(Subject), true),
    };

    /// <summary>
    /// Each record is yielded as soon as LegacyParser.ListAsync produces it, so this method holds
    /// at most one at a time.
    /// </summary>
    public static async IAsyncEnumerable<ContactCategory_Type> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, [EnumeratorCancellation] CancellationToken Token = default)
    {
        var sql = "";
        await foreach (var ContactCategoryType in UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<ContactCategory_Type>(ConnectionString, ConnectionType, Parser, sql, Token))
            yield return ContactCategoryType;
    }
}
