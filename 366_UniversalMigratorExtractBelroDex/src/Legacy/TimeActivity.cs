/*
 * Pulls time entries from the legacy Event table and turns each result row into an immutable
 * TimeActivity record. ListAsync holds one fixed SQL query that joins each event to its matter,
 * its event type and its user, and it names every output column after a TableField constant. It
 * passes that query with the Parser method to LegacyParser.ListAsync. Parser reads each column
 * back by the same TableField names, so the query and Parser must be changed together. Rows come
 * out ordered by event start time, earliest first.
 */
namespace UniversalMigrator.Extract.BelroDex.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Time tracking.
/// </summary>
internal partial record TimeActivity : LegacyRecord<long>
{
   public required string     Description                { get; init; }
   public required long       MatterId                   { get; init; }
   /// <summary>
   /// Key of the Event_Eventtype row for this entry. Parser passes the parsed value through
   /// ZeroIsNull. Because the query uses a LEFT JOIN on Event_Eventtype, the column is NULL for
   /// events with no matching event type.
   /// </summary>
   public required long?      TimeActivityTemplateId     { get; init; }
   /// <summary>
   /// Filled from Event.eventtype through Context.Sorter, so the ordering value is the event's type
   /// key rather than a dedicated sort column.
   /// </summary>
   public required long       DisplayOrder               { get; init; }
   public required long       UserId                     { get; init; }
   public required DateTime   Date                       { get; init; }
   /// <summary>
   /// The query selects a literal NULL for both the fee note key and the fee item key, so these two
   /// properties get whatever TryParseLong yields for an empty column.
   /// </summary>
   public required long?      FeeNoteId                  { get; init; }
   public required long?      FeeItemId                  { get; init; }
   /// <summary>
   /// Taken from Event.duration, which Parser reads with TimeSpanFormat.Minutes.
   /// </summary>
   public required TimeSpan   Duration                   { get; init; }
   /// <summary>
   /// Amount_Billable is the only amount that comes from a real column (Event.costtotal).
   /// Amount_Total and RatePerMinute are selected as NULL in the query.
   /// </summary>
   public required decimal    Amount_Total               { get; init; }
   public required decimal    Amount_Billable            { get; init; }
   public required decimal    RatePerMinute              { get; init; }
   public required bool       IsBillable                 { get; init; }
   /// <summary>
   /// Filled from Event_Eventtype.defaultcurrencyrate, not from a column of Event itself. It is
   /// NULL in the result set when the LEFT JOIN finds no event type.
   /// </summary>
   public required long       BillingRateId              { get; init; }

   /// <summary>
   /// Extends the base debugger text with the entry's description.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
   {
      return
      base.GetDebuggerDisplayBuilder(Builder)
         .Data.Add(Description);
   }
}

partial record TimeActivity
{
   static TimeActivity Parser(DataReaderParserContext Context)
   {
      // Each initializer reads the column whose alias in the query is the same TableField. UserId
      // is the [User].id found by matching empnumber to Event.staffCode, so it lines up with
      // User.Id.
      return new TimeActivity
      {
         Id                   = Context.RecordId        (TableField.Id                                                                   ),
         MatterId             = Context.MatterId        (TableField.Matter_Key                                                           ),
         UserId               = Context.EmployeeId      (TableField.User_Key                                                             ),
         TimeActivityTemplateId = Context.TryParseLong  (TableField.TimeActivity_TimeActivityTemplate_Key).ZeroIsNull                   (),
         BillingRateId        = Context.TryParseLong    (TableField.BillingRate_Key                                                      ),
         FeeItemId = Context.TryParseLong  (TableField.FeeItem_Key)                   ,
         FeeNoteId = Context.TryParseLong  (TableField.FeeNote_Key)                   ,
         Description          = Context.Description     (TableField.Description                                                          ),
         Date                 = Context.Date            (TableField.TimeActivity_Date                                                    ),
         Duration             = Context.TryParseTimeSpan(TableField.TimeActivity_Time, TimeSpanFormat.Minutes                            ),
         Amount_Total         = Context.TryParseDecimal (TableField.TimeActivity_Amount                                                  ),
         Amount_Billable      = Context.TryParseDecimal (TableField.TimeActivity_AmountEffective                                         ),
         RatePerMinute        = Context.TryParseDecimal (TableField.TimeActivity_Rate                                                    ),
         IsBillable           = Context.TryParseBool    (TableField.IsBillable                                                           ),
         DisplayOrder         = Context.Sorter          (TableField.DisplayOrder                                                         ),
      };
   }
   /// <summary>
   /// Returns a list of TimeActivities from the legacy BelroDex database.
   /// </summary>
   /// <param name="ConnectionString">The connection string.</param>
   /// <param name="ConnectionNote">The connection type.</param>
   /// <param name="Token">A cancellation token.</param>
   /// <returns>An async enumerable of TimeActivities.</returns>
   public static IAsyncEnumerable<TimeActivity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionNote, CancellationToken Token = default)
   {
      // This is a const interpolated string, so it compiles only while every TableField used in it
      // is a constant string. The INNER JOIN drops events whose matterid has no Matter row. The
      // LEFT JOINs keep events that have no matching event type or user and leave those columns
      // NULL.
      const string @Query =
           $"""
            SELECT       Event.id                            AS {TableField.Id                            }
                        ,Matter.id                           AS {TableField.Matter_Key                    }
                        ,[User].id                           AS {TableField.User_Key                      }
                        ,Event_Eventtype.id                  AS {TableField.TimeActivity_TimeActivityTemplate_Key}
                        ,Event_Eventtype.defaultcurrencyrate AS {TableField.BillingRate_Key               }
                        ,NULL                                AS {TableField.FeeItem_Key}
                        ,NULL                                AS {TableField.FeeNote_Key}
                        ,Event.description                   AS {TableField.Description                   }
                        ,Event.startdatetime                 AS {TableField.TimeActivity_Date             }
                        ,Event.duration                      AS {TableField.TimeActivity_Time             }
                        ,NULL                                AS {TableField.TimeActivity_Amount           }
                        ,Event.costtotal                     AS {TableField.TimeActivity_AmountEffective  }
                        ,NULL                                AS {TableField.TimeActivity_Rate             }
                        ,CASE
                           WHEN Bill.time = 1 THEN CAST(1 AS bit)
                           ELSE CAST(0 AS bit)
                         END                                 AS {TableField.IsBillable                    }
                        ,Event.eventtype                     AS {TableField.DisplayOrder                  }
            FROM         Event
            INNER JOIN   Matter
              ON         Matter.id                            = Event.matterid
            LEFT JOIN    Event_Eventtype
              ON         Event_Eventtype.id                   = Event.eventtype
            LEFT JOIN    [User]
              ON         [User].empnumber                     = Event.staffCode
            ORDER BY     Event.startdatetime ASC
            """
            ;

      System.String @query = @Query;

      // The connection string, connection type and token go to LegacyParser unchanged, with Parser
      // as the row mapper.
      return LegacyParser.ListAsync(ConnectionString, ConnectionNote, Parser, @query, Token);
   }
}
