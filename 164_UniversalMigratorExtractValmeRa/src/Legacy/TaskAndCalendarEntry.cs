/*
 * Turns each row of a legacy task and calendar query into an immutable TaskAndCalendarEntry
 * record. ListAsync passes the query text and the private Parser to LegacyParser.ListAsync, which
 * streams records asynchronously. For each row, Parser reads the columns through a
 * DataReaderParserContext: it maps numeric codes onto the status, type and priority enums, trims
 * the text columns and joins separate date and time columns into DateTime values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Data.SqlClient;
using Microsoft.Data.SqlClient.Server;
using UniversalMigrator;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal partial record TaskAndCalendarEntry : LegacyBase
{
   #region Properties

   public required bool IsActive { get; init; }


   public required TaskEntryStatus TaskEntryStatus { get; init; }


   public required TaskEntryType EntryType { get; init; }


   public required TaskEntryPriority TaskEntryPriority { get; init; }


   public required long? CategoryId { get; init; }


   public required string AssignedTo_TikeKeeperReferenceCode { get; init; }


   public required long? MatterId { get; init; }


   public required string Subject { get; init; }


   public required string Description { get; init; }


   public required string Location { get; init; }


   public required bool IsAllDay { get; init; }


   /// <summary>
   /// Filled from the same Date and Time columns as Date_Till, so records built by Parser hold
   /// equal values in both.
   /// </summary>
   public required DateTime? Date_Due { get; init; }


   public required DateTime? Date_From { get; init; }


   public required DateTime? Date_Till { get; init; }


   public required DateTime? Remind_At { get; init; }


   public required DateTime? Completed_At { get; init; }


   public required DateTime? Created_At { get; init; }


   public required long? Created_ById { get; init; }


   public required DateTime? Updated_At { get; init; }

   #endregion

   #region Debugging & Tracing
   /// <summary>
   /// Debugger text shows Subject as data and appends MatterId as a postfix expression.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
      => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( /*mcs:string*/Subject ).Postfix.AddExpression( MatterId, "case not: > 0" );
   #endregion



   #region Parsing

   /// <summary>
   /// Builds one record from the current reader row and is passed to LegacyParser.ListAsync as the
   /// row parser.
   /// </summary>
   private static TaskAndCalendarEntry Parser( DataReaderParserContext Context )
   {
      // Parsed once before the initializer so that Date_Till and Date_Due share one value built
      // from the Date and Time columns.
      DateTime? ESI_Date = Context.ESIParseDateTime( Date, Time );

      return new()
      {
         Id = Context.Id( Key_Id ),

         EntryType = TaskEntryTypes.Parse( Context.TryParseLong( Entry_Type ).DefaultIsNull( 0L ) ),
         IsActive = Context.IsActive( TaskEntry_IsActive ),
         TaskEntryStatus = TaskEntryStatuses.Parse( Context.TryParseLong( TaskEntry_Status ).DefaultIsNull( 0L ) ),
         TaskEntryPriority = TaskEntryPriorities.Parse( Context.TryParseLong( TaskEntry_Priority ).DefaultIsNull( 0L ) ),
         CategoryId = Context.TryParseLong( TaskEntry_Category_Id ).DefaultIsNull( 0L ),

         AssignedTo_TikeKeeperReferenceCode = Context.TyrParseId( Key_Tke ),
         MatterId = Context.TryParseLong( Key_Mtr ).DefaultIsNull( 0 ),

         Subject = Context.TryParseString( TaskEntry_Subject, Trim: true ),
         Description = Context.TryParseString( TaskEntry_Description, Trim: true ),
         Location = Context.TryParseString( TaskEntry_Location, Trim: true ),

         IsAllDay = Context.TryParseBool( TaskEntry_IsAllDay ),
         Date_From = Context.ESIParseDateTime( TaskEntry_DateFrom, TaskEntry_TimeFrom )/*mcs:DateTime?*/,
         Date_Till = ESI_Date,
         Date_Due = ESI_Date,

         Remind_At = Context.ESIParseDateTime( TaskEntry_RemindAtDate, TaskEntry_RemindAtTime ),
         Completed_At = Context.ESIParseDateTime( TaskEntry_CompletionDate )/*mcs:DateTime?*/,

         Created_At = Context.ESIParseDateTime( CommonColumns.Entity_CreationDate )/*mcs:DateTime?*/,
         Created_ById = Context.TryParseLong( CommonColumns.Entity_CreatedById ).DefaultIsNull( 0L ),
         Updated_At = Context.ESIParseDateTime( CommonColumns.Entity_ChangeDate )/*mcs:DateTime?*/,
      };
   }

   #endregion Parsing

   #region Listing

   /// <summary>
   /// Token is forwarded to LegacyParser.ListAsync so the caller can cancel the stream.
   /// </summary>
   public static IAsyncEnumerable< TaskAndCalendarEntry > ListAsync(
      string ConnectionString
      ,DatabaseConnectionType ConnectionType
      ,CancellationToken Token = default
   )
   {
      string Query = LegacyQuery;

      return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, Query, Token );
   }
   #endregion Listing
}
