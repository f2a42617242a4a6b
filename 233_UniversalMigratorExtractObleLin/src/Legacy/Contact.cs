/*
 * Holds one contact row from the legacy source, keyed by ContactId_, and streams such rows through
 * ListAsync. ListAsync passes the contact projection and the private Parser to
 * LegacyParser.ListAsync, and Parser maps each reader context into a record. Unlike the account
 * records it carries no audit fields, deriving straight from LegacyRecord, and every text field is
 * read with mustNotBeNull set.
 */
using Essentials;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

using System;
using System.Diagnostics.CodeAnalysis;
using static System.Data.IDataReaderParserContextExtensionsSafe;
using static __DataReaderParserContextExtensions;
using static __KeysResolver__;

internal record Contact : LegacyRecord<Int64>
{
   /// <summary>
   /// Filled through the KeyFieldId context helper from Key_Field_Id_; unlike the nullable ids in
   /// the account records, it is non-nullable.
   /// </summary>
   public required Int64   KeyFieldId { get; init; }
   public required String  FullName   { get; init; }
   public required String  Title      { get; init; }
   public required String  Phone      { get; init; }
   public required String  Extension  { get; init; }
   public required String  Email      { get; init; }

   #region Overrides of LegacyRecord<long>

   /// <inheritdoc />
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
   {
      // Extends the base debugger display by adding FullName to its data, so contacts can be told
      // apart by name while debugging.
      return base.GetDebuggerDisplayBuilder(Builder)
                 .Data.Add(FullName);
   }

   #endregion

   #region Statics

   private static Contact Parser(DataReaderParserContext Context)
      => new()
      {
         Id                 = Context.TryParseLong(ContactId_)
       , KeyFieldId         = Context.KeyFieldId(Key_Field_Id_)
       , FullName           = Context.TryParseString(Name_, mustNotBeNull: true)
       , Title              = Context.TryParseString(Title_, mustNotBeNull: true)
       , Phone              = Context.TryParseString(Phone_, mustNotBeNull: true)
       , Extension          = Context.TryParseString(Extension_, mustNotBeNull: true)
       , Email              = Context.TryParseString(Email_, mustNotBeNull: true)
      };

   public static IAsyncEnumerable<Contact> ListAsync
   (
      String                 ConnectionString
    , DatabaseConnectionType ConnectionType
    , CancellationToken      Token = default
   )
   {
      var projection = Contact_Projection_;

      // The cancellation token is forwarded unchanged to LegacyParser.
      return LegacyParser.ListAsync(ConnectionString
                                  , ConnectionType
                                  , Parser
                                  , projection
                               , Token);
   }

   #endregion
}
