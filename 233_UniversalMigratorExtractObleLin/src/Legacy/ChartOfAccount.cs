/*
 * Holds one chart-of-accounts entry from the legacy source and streams such entries through
 * ListAsync. ListAsync passes the ChartOfAccount projection and the private Parser to
 * LegacyParser.ListAsync, with Parser mapping each reader context to a record. The category code
 * goes through CategoryAccountTypes.Parse, and the audit fields come from the same State_ columns
 * and context helpers as in BankAccount.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Essentials;
using Essentials.Results;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;
using static __DataReaderParserContextExtensions;
using static __KeysResolver__;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record ChartOfAccount : AuditRecord<Int64>
{
   public required Boolean             IsActive           { get; init; }
   /// <summary>
   /// Unlisted category codes become Unknown rather than stopping the read.
   /// </summary>
   public required CategoryAccountType CategoryAccountType { get; init; }
   public required String              ReferenceCode      { get; init; }
   public required String              Description        { get; init; }
   /// <summary>
   /// Read from Chart_Of_Account_Type_Id_, the same column ChartOfAccountCategory uses as its Id,
   /// so it links an entry to its category.
   /// </summary>
   public required Int64?              COATypeId          { get; init; }
   public required Int64?              CurrencyId         { get; init; }

   #region Statics

   /// <summary>
   /// Description and IsActive use context helpers rather than TryParseString, the same ones
   /// ChartOfAccountCategory uses for its matching fields.
   /// </summary>
   private static ChartOfAccount Parser(DataReaderParserContext Context)
      => new()
      {
         Id                  = Context.TryParseLong(Chart_Of_Account_Id_)
       , IsActive            = Context.IsActive(GLBA__)
       , CategoryAccountType = CategoryAccountTypes.Parse(Context.TryParseString(Category_Account_Type_, mustNotBeNull: true))
       , ReferenceCode       = Context.TryParseString(Ref_Number_, mustNotBeNull: true)
       , Description         = Context.Description(Description_)
       , COATypeId           = Context.TryParseLong(Chart_Of_Account_Type_Id_).DefaultIsNull()
       , CurrencyId          = Context.TryParseLong(Currency_Id_).DefaultIsNull()
       , Created_At          = Context.Created_At(State_Created_At_)
       , Created_By_Login    = Context.Created_By(State_Created_By_)
       , Updated_At          = Context.Updated_At(State_Updated_At_)
       , Updated_By_Login    = Context.Updated_By(State_Updated_By_)
      };

   public static IAsyncEnumerable<ChartOfAccount> ListAsync
   (
      String                   ConnectionString
    , DatabaseConnectionType   ConnectionType
    , CancellationToken        Token = default
   )
   {
      var projection = ChartOfAccount_Projection_;

      // The cancellation token is forwarded unchanged to LegacyParser.
      return LegacyParser.ListAsync(ConnectionString
                                  , ConnectionType
                                  , Parser
                                  , projection
                               , Token);
   }

   #endregion
}
