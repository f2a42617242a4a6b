/*
 * Loads currency presets from the legacy database as Preset_Currency records. ListAsync gives
 * LegacyParser.ListAsync the static Parser and the SELECT query, discards records whose Id is
 * blank, and removes repeated records with Distinct, using the record's equality.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text.Json;
using UniversalMigrator.Extract.Common.Steps;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage.Legacy.Definition.Plain;
using static UniversalMigrator.Extract.Common.Steps.Extensions.StorageRecords;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

partial record Preset_Currency : LegacyBase
{
    public required bool IsActive { get; init; }

    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    /// <summary>
    /// Columns are named after the properties through nameof. The null-forgiving operator on Id and
    /// ReferenceCode only silences the compiler's nullability warning, so a null returned by
    /// TryParseString would still be stored. IsActive and Subject use the dedicated Context
    /// helpers.
    /// </summary>
    static Preset_Currency Parser(DataReaderParserContext Context)
         => new()
         {
             Id = Context.TryParseString(nameof(Id))!,
             IsActive = Context.IsActive(nameof(IsActive)),
             ReferenceCode = Context.TryParseString(nameof(ReferenceCode))!,
             Subject = Context.Name(nameof(Subject)),
             Created_At = Context.Created_At(nameof(Created_At)),
             Updated_At = Context.Updated_At(nameof(Updated_At)),
         };

    /// <summary>
    /// Filtering before Distinct keeps records with a blank Id out of the duplicate comparison.
    /// </summary>
    public static IAsyncEnumerable<Preset_Currency> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, System.Threading.CancellationToken Token = default)
         => LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, SELECT, Token)
                        .Where(x => x.Id.IsNotBlank())
                        .Distinct();
}
