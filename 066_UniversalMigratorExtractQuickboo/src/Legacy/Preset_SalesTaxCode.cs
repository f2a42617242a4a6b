/*
 * Reads sales tax codes from a QuickBooks database into Preset_SalesTaxCode records. ListAsync
 * runs the _QuerySalesTaxCode query through LegacyParser, which calls Parser for each row. It then
 * drops records with a blank Id and removes duplicates.
 */
using System.Data;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal partial record Preset_SalesTaxCode : LegacyBase
{
    required public string ReferenceCode {
        get;
        init;
    }

    required public string Subject {
        get;
        init;
    }
    
    required public string Description {
        get;
        init;
    }

    required public bool IsActive {
        get;
        init;
    }
    
    required public bool IsTaxable {
        get;
        init;
    }

    
    private static Preset_SalesTaxCode Parser(DataReaderParserContext Context)
    {
        // Column names and property names do not line up: Name fills ReferenceCode, FullName fills
        // Subject and ItemSalesTaxRef fills Description. IsTaxable is read as a boolean with
        // TryParseBool.
        return new Preset_SalesTaxCode {
            Id = Context.TryParseString(_Legacy.Id, true),
            IsActive = Context.IsActive(_Legacy.IsActive),
            IsTaxable = Context.TryParseBool(_Legacy.IsTaxable),
            ReferenceCode = Context.Name(_Legacy.Name),
            Subject = Context.TryParseString(_Legacy.FullName, true),
            Description = Context.TryParseString(_Legacy.ItemSalesTaxRef, true),
            Created_At = Context.Created_At(_Legacy.TimeCreated),
            Updated_At = Context.Updated_At(_Legacy.TimeModified),
        };
    }
    
    public static IAsyncEnumerable<Preset_SalesTaxCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, CancellationToken Token = new CancellationToken())
    {
        var QueryString = _QuerySalesTaxCode;
        // Blank Ids are filtered out before Distinct. No comparer is given, so Distinct compares
        // using the record's own equality.
        return LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, QueryString, Token)
            .Where(x => x.Id.IsNotBlank())
            .Distinct();
    } 
}
