/*
 * Streams rows from a legacy database as ContactCategoryMajorClient records. ListAsync hands the
 * private Parser to LegacyParser.ListAsync, which calls Parser for each row and yields the results
 * one at a time. Parser fills Id, ReferenceCode and IsActive through the context's helper methods.
 * It reads Subject and Description from columns named after those properties.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal record ContactCategoryMajorClient : LegacyBase
{
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required bool IsActive { get; init; }

    /// <summary>
    /// Appends Subject and Description after whatever the base builder already emits.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
      base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add([Subject, Description]);

    static ContactCategoryMajorClient Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        ReferenceCode = Context.ReferenceCode(),
        Subject = Context.TryParseString(nameof(Subject), true),
        Description = Context.TryParseString(nameof(Description), true),
        IsActive = Context.IsActive()
    };

    /// <summary>
    /// The token carries EnumeratorCancellation, so a token supplied through WithCancellation is
    /// also passed to the inner enumeration.
    /// </summary>
    public static async IAsyncEnumerable<ContactCategoryMajorClient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, [EnumeratorCancellation] CancellationToken Token = default)
    {
        var sql = "";
        await foreach (var ContactCategoryType in UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<ContactCategoryMajorClient>(ConnectionString, ConnectionType, Parser, sql, Token))
            yield return ContactCategoryType;
    }
}
