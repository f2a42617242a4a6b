/*
 * Loads tax region presets from the legacy database. Each preset is keyed by a country and
 * reference code pair instead of a single numeric id. Parser reads the trimmed reference code and
 * country first, so that both values can form the tuple Id and also fill their own properties.
 * ListAsync streams the parsed rows through LegacyParser.ListAsync and then drops repeated Ids
 * with DistinctBy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Data.SqlClient;
using Microsoft.Data.SqlClient.Server;
using UniversalMigrator;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal partial record TaxRegionPreset : LegacyRecord< (string ReferenceCode, string Country) >
{
   #region Properties

   public required string ReferenceCode { get; init; }
   public required string Subject { get; init; }
   public required string Country { get; init; }

   /// <summary>
   /// Read with TryParseLong straight into a non-nullable long, without the DefaultIsNull step that
   /// the other legacy parsers apply.
   /// </summary>
   public required long DisplayOrder { get; init; }

   #endregion

   #region Debugging & Tracing
   public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
      => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( /*mcs:string[]*/[Country, ReferenceCode, Subject] );
   #endregion


   #region Parsing

   private static TaxRegionPreset Parser( DataReaderParserContext Context )
   {
      // Read into locals before the initializer because each value is used twice, once in Id and
      // once in its own property.
      string ReferenceCode = Context.TryParseString( Key_ReferenceCode, Trim: true );

      string Country = Context.TryParseString( CasenetPresetTaxRegions_FileCountry, Trim: true );

      return new()
      {
         Id = (Country, ReferenceCode),
         ReferenceCode = ReferenceCode,
         Subject = Context.TryParseString( CasenetPresetTaxRegions_Content_StreetName, Trim: true ),
         Country = Country,
         DisplayOrder = Context.TryParseLong( CasenetPresetTaxRegions_DisplayOrder ),
      };
   }

   #endregion Parsing

   #region Listing

   public static IAsyncEnumerable< TaxRegionPreset > ListAsync(
      string ConnectionString
      ,DatabaseConnectionType ConnectionType
      ,CancellationToken Token = default
   )
   {
      string Query = LegacyQuery;

      // DistinctBy keeps the first record for each Id. For example, two rows with the same country
      // and reference code yield only the one that is streamed first.
      return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, Query, Token ).DistinctBy( x => x.Id );
   }
   #endregion Listing
}
