/*
 * Reads legacy role rows into ContactCategory_Role records by passing Parser to
 * LegacyParser.ListAsync and yielding each record in order. Unlike the major-client record,
 * ReferenceCode here comes from a column named ReferenceCode rather than from the context's
 * ReferenceCode helper.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal record ContactCategory_Role : LegacyBase
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    /// <summary>
    /// Appends ReferenceCode and Subject to the base debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
      base.GetDebuggerDisplayBuilder(Builder).Data.Add([ReferenceCode, Subject]);

    static ContactCategory_Role Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
        Subject = Context.TryParseString(nameof(Subject), true)
    };

    /// <summary>
    /// As an async iterator this is lazy: no rows are read until the caller starts enumerating.
    /// </summary>
    public static async IAsyncEnumerable<ContactCategory_Role> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, [EnumeratorCancellation] CancellationToken Token = default)
    {

        var sql = "";


        await foreach (var ContactCategoryType in UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<ContactCategory_Role>(ConnectionString, ConnectionType, Parser, sql, Token))
            yield return ContactCategoryType;
    }
}
