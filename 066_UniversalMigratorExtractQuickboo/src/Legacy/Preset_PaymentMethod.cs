/*
 * Reads payment methods from the legacy database into Preset_PaymentMethod records. Parser maps
 * each row, classifying the method by passing text through PaymentMethodTypes.Parse. ListAsync
 * feeds Parser and the SELECT query to LegacyParser.ListAsync, drops blank-Id records and removes
 * duplicates.
 */
using System.Data;
using System.Data.SqlClient;
using UniversalMigrator.Extract.Common.Steps;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage.Legacy.Definition.Plain;
using System.Text.Json;
using static UniversalMigrator.Extract.Common.Steps.Extensions.StorageRecords;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

partial record Preset_PaymentMethod : LegacyBase
{
    public required string Subject { get; init; }

    public required bool IsActive { get; init; }

    public required PaymentMethodType PaymentMethodType { get; init; }

    /// <summary>
    /// The type is read from the column system_custom_service_profile_Id rather than a column named
    /// after the property. That text is matched case-insensitively, so "visa" becomes Visa and
    /// anything unmatched becomes Unknown. If the column comes back null, Parse throws despite the
    /// null-forgiving operator.
    /// </summary>
    static Preset_PaymentMethod Parser(DataReaderParserContext Context)
         => new()
         {
             Id = Context.TryParseString(nameof(Id))!,
             IsActive = Context.IsActive(nameof(IsActive)),
             Subject = Context.Name(nameof(Subject))!,
             PaymentMethodType = PaymentMethodTypes.Parse(Context.TryParseString("system_custom_service_profile_Id")!),
             Created_At = Context.Created_At(nameof(Created_At)),
             Updated_At = Context.Updated_At(nameof(Updated_At)),
         };

    /// <summary>
    /// Records are filtered on a non-blank Id before the duplicate check.
    /// </summary>
    public static IAsyncEnumerable<Preset_PaymentMethod> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, System.Threading.CancellationToken Token = default)
         => LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, SELECT, Token)
                        .Where(x => x.Id.IsNotBlank())
                        .Distinct();
}
