/*
 * Holds one bank account row from the legacy source and streams such rows through ListAsync.
 * ListAsync pairs the BankAccount column projection with the private Parser and hands both to
 * LegacyParser.ListAsync, so Parser is the per-row mapper from a reader context to a record.
 * Parser reads each column by key, resolves the account type code through BankAccountTypes.Parse,
 * and fills the audit fields inherited from AuditRecord from the State_ columns.
 */
using Essentials;
using System.Collections.Generic;
using Common.Essentials.Results;
using Essentials.Results;
using JetBrains.Annotations;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

using System;
using System.Diagnostics.CodeAnalysis;
using static System.Data.IDataReaderParserContextExtensionsSafe;
using static __DataReaderParserContextExtensions;
using static __KeysResolver__;

internal record BankAccount : AuditRecord<Int64>
{
   public required String          AccountNumber    { get; init; }
   public required String          AccountName      { get; init; }
   public required String          CheckBookCode    { get; init; }
   public required String          BankName         { get; init; }
   public required String          Note             { get; init; }
   /// <summary>
   /// Read from the same Chart_Of_Account_Id_ column that ChartOfAccount uses as its Id, so it
   /// points at a chart-of-accounts entry.
   /// </summary>
   public required Int64?          MainAccountId    { get; init; }
   /// <summary>
   /// A type code other than R or T, in any case, maps to Unknown instead of stopping the read.
   /// </summary>
   public required BankAccountType BankAccountType  { get; init; }

   #region Statics

   [UsedImplicitly]
   private static BankAccount Parser(DataReaderParserContext Context)
      => new()
      {
         Id               = Context.TryParseLong(Id_)
       , AccountNumber    = Context.TryParseString(Account_Number_, mustNotBeNull: true)
       , AccountName      = Context.TryParseString(Account_Name_, mustNotBeNull: true)
       , CheckBookCode    = Context.TryParseString(Check_Book_Code_, mustNotBeNull: true)
       , BankName         = Context.TryParseString(Bank_Name_, mustNotBeNull: true)
       , Note             = Context.TryParseString(Note_, mustNotBeNull: true)
       , MainAccountId    = Context.TryParseLong(Chart_Of_Account_Id_).DefaultIsNull()
       , BankAccountType  = BankAccountTypes.Parse(Context.TryParseString(Bank_Account_Type_, mustNotBeNull: true))
       , Created_At       = Context.Created_At(State_Created_At_)
       , Created_By_Login = Context.Created_By(State_Created_By_)
       , Updated_At       = Context.Updated_At(State_Updated_At_)
       , Updated_By_Login = Context.Updated_By(State_Updated_By_)
      };

   public static IAsyncEnumerable<BankAccount> ListAsync
   (
      String                   ConnectionString
    , DatabaseConnectionType   ConnectionType
    , CancellationToken        Token = default
   )
   {
      var projection = BankAccount_Projection_;

      // The cancellation token is forwarded unchanged, and the sequence from LegacyParser is
      // returned as is.
      return LegacyParser.ListAsync(ConnectionString
                                  , ConnectionType
                                  , Parser
                                  , projection
                               , Token);
   }
   #endregion
}
