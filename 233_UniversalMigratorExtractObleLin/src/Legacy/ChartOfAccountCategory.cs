/*
 * Holds one chart-of-account category row and streams such rows through ListAsync, which passes
 * the category projection and the private Parser to LegacyParser.ListAsync. Parser fills the Id,
 * ReferenceCode and Description inherited from CustomPresetBase plus its own IsActive, using a
 * context helper for each field but the Id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Essentials;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;
using static __DataReaderParserContextExtensions;
using static __KeysResolver__;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record ChartOfAccountCategory : CustomPresetBase
{
   public required Boolean             IsActive           { get; init; }

   #region Statics

   private static ChartOfAccountCategory Parser(DataReaderParserContext Context)
      => new()
      {
         Id              = Context.TryParseLong(Chart_Of_Account_Type_Id_)
       , ReferenceCode   = Context.ReferenceCode(Ref_Id_)
       , Description     = Context.Description(Desc_)
       , IsActive        = Context.IsActive(GLBA__)
      };

   public static IAsyncEnumerable<ChartOfAccountCategory> ListAsync
   (
      String                 ConnectionString
    , DatabaseConnectionType ConnectionType
    , CancellationToken      Token = default
   )
   {
      var projection = ChartOfAccountCategory_Projection_;

      return LegacyParser.ListAsync(ConnectionString
                                  , ConnectionType
                                  , Parser
                                  , projection
                                  , Token);
   }

   #endregion
}
