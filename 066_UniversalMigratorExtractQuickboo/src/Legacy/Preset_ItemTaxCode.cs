/*
 * Extracts item tax codes from the legacy database as Preset_ItemTaxCode records carrying a name,
 * a description, an active flag and a tax rate. ListAsync runs the SELECT query through
 * LegacyParser.ListAsync with the static Parser as the row mapper, then drops records with a blank
 * Id and removes duplicates with Distinct.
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

partial record Preset_ItemTaxCode : LegacyBase
{
    public required string ReferenceCode { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required bool IsActive { get; init; }

    public required decimal TaxRate { get; init; }

    /// <summary>
    /// Unlike the other presets, ReferenceCode here is read through Context.Name and Subject
    /// through TryParseString. TaxRate is a non-nullable decimal, whereas BillingRate on the
    /// billing-rate preset is nullable. As elsewhere, the null-forgiving operators do not replace a
    /// null with a value.
    /// </summary>
    static Preset_ItemTaxCode Parser(DataReaderParserContext Context)
         => new()
         {
             Id = Context.TryParseString(nameof(Id))!,
             IsActive = Context.IsActive(nameof(IsActive)),
             ReferenceCode = Context.Name(nameof(ReferenceCode)),
             Subject = Context.TryParseString(nameof(Subject))!,
             Description = Context.TryParseString(nameof(Description))!,
             TaxRate = Context.TryParseDecimal(nameof(TaxRate))!,
             Created_At = Context.Created_At(nameof(Created_At)),
             Updated_At = Context.Updated_At(nameof(Updated_At)),
         };

    /// <summary>
    /// Records must have a non-blank Id to pass the Where; Distinct then removes repeated records
    /// using the record's equality.
    /// </summary>
    public static IAsyncEnumerable<Preset_ItemTaxCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, System.Threading.CancellationToken Token = default)
         => LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, SELECT, Token)
                        .Where(x => x.Id.IsNotBlank())
                        .Distinct();
}
