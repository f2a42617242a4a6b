/*
 * Reads price levels from a QuickBooks database into Preset_Price_Level records. Parser fills each
 * record from a row and uses Price_LevalTypes.Parse for the level type. ListAsync runs the
 * _QueryItems query through LegacyParser and keeps only distinct records with a non-blank Id.
 */
using System.Data;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal static class Price_LevalTypes
{
    /// <summary>
    /// QB FDN shared code FixedPercent
    /// </summary>
    public static Price_LevelType Parse(string Input)
    {
        // Upper-casing first makes the match case-insensitive, so "FixedPercent" and
        // "fixedpercent" both give FixedPercent and "PerItem" gives PerItem. Any other text gives
        // Unknown. Input must not be null, because ToUpperInvariant is called on it directly.
        return Input.ToUpperInvariant() switch {
            "FIXEDPERCENT" => Price_LevelType.FixedPercent,
            "PERITEM" => Price_LevelType.PerItem,
            _ => Price_LevelType.Unknown
        };
    }
}

internal partial record Preset_Price_Level : LegacyBase
{
    required public string Subject {
        get;
        init;
    }

    required public bool IsActive {
        get;
        init;
    }

    required public Price_LevelType Price_LevalType {
        get;
        init;
    }
    
    required public decimal? PercentChange {
        get;
        init;
    }

    private static Preset_Price_Level Parser(DataReaderParserContext Context)
    {
        // The PriceLevelPct column becomes the nullable PercentChange after passing through
        // DefaultIsNull(0). The level type is decided by Price_LevalTypes.Parse above.
        return new Preset_Price_Level() {
            Id = Context.TryParseString(_Legacy.Id, true),
            IsActive = Context.IsActive(_Legacy.IsActive),
            Subject = Context.Name(_Legacy.Name),
            PercentChange = Context.TryParseDecimal(_Legacy.PriceLevelPct).DefaultIsNull(0),
            Price_LevalType = Price_LevalTypes.Parse(Context.TryParseString(_Legacy.PriceLevelType, true)),
            Created_At = Context.Created_At(_Legacy.TimeCreated),
	        Updated_At = Context.Updated_At(_Legacy.TimeModified),
        };
    }
    
    public static IAsyncEnumerable<Preset_Price_Level> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, CancellationToken Token = new CancellationToken())
    {
        var QueryString = _QueryItems;
        return LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, QueryString, Token)
            .Where(x => x.Id.IsNotBlank())
            .Distinct();
    } 
}
