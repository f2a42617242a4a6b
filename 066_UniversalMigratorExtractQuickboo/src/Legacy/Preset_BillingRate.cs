/*
 * Reads billing-rate presets from the legacy database into immutable Preset_BillingRate records.
 * ListAsync passes the connection details, the static Parser and the SELECT query to
 * LegacyParser.ListAsync, which uses Parser to turn each result row into a record. Rows with a
 * blank Id are then dropped, and repeated records are removed with Distinct.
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

partial record Preset_BillingRate : LegacyBase
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required decimal? BillingRate { get; init; }

    /// <summary>
    /// Each column is looked up by the property's own name through nameof, so renaming a property
    /// changes which column it reads. Subject goes through Context.Name rather than TryParseString.
    /// BillingRate stays nullable, and its parsed value passes through DefaultIsNull with
    /// decimal.Zero.
    /// </summary>
    static Preset_BillingRate Parser(DataReaderParserContext Context)
         => new()
         {
             Id = Context.TryParseString(nameof(Id))!,
             ReferenceCode = Context.TryParseString(nameof(ReferenceCode))!,
             Subject = Context.Name(nameof(Subject)),
             BillingRate = Context.TryParseDecimal(nameof(BillingRate)).DefaultIsNull(decimal.Zero),
             Created_At = Context.Created_At(nameof(Created_At)),
             Updated_At = Context.Updated_At(nameof(Updated_At)),
         };

    /// <summary>
    /// The blank-Id filter runs before Distinct, so rows without an Id never reach the duplicate
    /// check. Token is passed only to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<Preset_BillingRate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, System.Threading.CancellationToken Token = default)
         => LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, SELECT, Token)
                        .Where(x => x.Id.IsNotBlank())
                        .Distinct();
}
