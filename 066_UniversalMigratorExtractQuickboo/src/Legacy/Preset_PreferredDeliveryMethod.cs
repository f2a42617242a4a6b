/*
 * Builds preferred-delivery-method options from the values in one QuickBooks column. ListAsync
 * runs the _QueryPref query through LegacyParser and Parser, then removes blank and repeated
 * entries.
 */
using System.Data;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal partial record Preset_PreferredDeliveryMethod : PresetOptions
{
    private static Preset_PreferredDeliveryMethod Parser(DataReaderParserContext Context)
    {
        // The column text serves as both Id and Subject, and Description is always "Imported".
        // Rows with the same text therefore build records with identical set properties, which
        // Distinct can merge.
        var Value = Context.TryParseString(_Legacy.PreferredDeliveryMethod, true);
        return new Preset_PreferredDeliveryMethod {
            Id = Value,
            Subject = Value,
            Description = "Imported",
        };
    }
    
    public static IAsyncEnumerable<Preset_PreferredDeliveryMethod> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new CancellationToken())
    {
        var QueryString = _QueryPref;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryString, Token)
            .Where(x => x.Id.IsNotBlank())
            .Distinct();
    } 
}
