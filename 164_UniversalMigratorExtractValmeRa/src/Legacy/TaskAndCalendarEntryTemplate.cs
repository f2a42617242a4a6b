/*
 * Reads task and calendar entry templates from the legacy database as small records that hold an
 * id, a trimmed reference code and a trimmed subject. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, which streams the parsed records asynchronously.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Data.SqlClient;
using Microsoft.Data.SqlClient.Server;
using UniversalMigrator;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;

internal partial record TaskAndCalendarEntryTemplate : LegacyBase
{
   #region Properties

   /// <summary>
   /// Holds the trimmed Key_ReferenceCode column.
   /// </summary>
   public required string RererenceCode { get; init; }
   public required string Subject { get; init; }

   #endregion

   #region Debugging & Tracing
   /// <summary>
   /// Debugger text lists the reference code and the subject together as one data entry.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
      => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( /*mcs:string[]*/[RererenceCode, Subject] );
   #endregion


   #region Parsing

   /// <summary>
   /// No date or enum columns are read here: each row maps straight onto the id and two trimmed
   /// strings.
   /// </summary>
   private static TaskAndCalendarEntryTemplate Parser( DataReaderParserContext Context )
      => new()
      {
         Id = Context.Id( Key_Id ),
         RererenceCode = Context.TryParseString( Key_ReferenceCode, Trim: true ),
         Subject = Context.TryParseString( TaskEntryTemplate_Subject, Trim: true ),
      };

   #endregion Parsing

   #region Listing

   public static IAsyncEnumerable< TaskAndCalendarEntryTemplate > ListAsync(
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
