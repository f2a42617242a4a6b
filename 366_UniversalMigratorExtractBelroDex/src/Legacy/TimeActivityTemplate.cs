/*
 * Reads every row of the legacy Event_Eventtype table as a TimeActivityTemplate. ListAsync
 * supplies the SQL, and Parser maps each row by the TableField aliases that the query assigns.
 * These ids are the same ones that TimeActivity reads as its template key from this table.
 */
namespace UniversalMigrator.Extract.BelroDex.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Task categories relating to TimeActivities.
/// </summary>
internal partial record TimeActivityTemplate : LegacyRecord<long>
{
   public required string     Description                { get; init; }
   /// <summary>
   /// True when the row's time column equals 1. The query's CASE turns every other value, NULL
   /// included, into 0.
   /// </summary>
   public required bool       IsBillable                 { get; init; }

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
   {
      return
      base.GetDebuggerDisplayBuilder(Builder)
         .Data.Add(Description);
   }
}

partial record TimeActivityTemplate
{
   /// <summary>
   /// Reads the id, description and billable flag back by the aliases set in ListAsync's query.
   /// </summary>
   static TimeActivityTemplate Parser(DataReaderParserContext Context)
   {
      return new TimeActivityTemplate
      {
         Id                   = Context.RecordId(TableField.Id                             ),
         Description          = Context.Description(TableField.Description                     ),
         IsBillable           = Context.TryParseBool(TableField.IsBillable                        ),
      };
   }
   /// <summary>
   /// Returns a list of TimeActivityTemplates from the legacy BelroDex database.
   /// </summary>
   /// <param name="ConnectionString">The connection string.</param>
   /// <param name="ConnectionNote">The connection type.</param>
   /// <param name="Token">A cancellation token.</param>
   /// <returns>An async enumerable of TimeActivityTemplate.</returns>
   public static IAsyncEnumerable<TimeActivityTemplate> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionNote, CancellationToken Token = default)
   {
      // The eventtype column supplies the description. There is no ORDER BY, so row order is
      // whatever the database returns.
      const string @Query =
           $"""
            SELECT       id                 AS {TableField.Id          }
                        ,eventtype          AS {TableField.Description }
                        ,CASE
                           WHEN time = 1 THEN CAST(1 AS bit)
                           ELSE CAST(0 AS bit)
                         END                AS {TableField.IsBillable  }
            FROM         Event_Eventtype
            """
            ;

      System.String @query = @Query;

      return LegacyParser.ListAsync(ConnectionString, ConnectionNote, Parser, @query, Token);
   }
}
