/*
 * Reads the legacy UserCategory table into UserCategory records, each holding an id and a subject,
 * by pairing one SQL query with a Parser that reads its TableField aliases back.
 */
namespace UniversalMigrator.Extract.BelroDex.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// User categories.
/// </summary>
internal partial record UserCategory : LegacyRecord<long>
{
   /// <summary>
   /// Filled from the UserCategory.UserCategory column. The query aliases that column as the
   /// Description field, and Parser reads it back with Context.Description.
   /// </summary>
   public required string     Subject              { get; init; }

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
   {
      return
      base.GetDebuggerDisplayBuilder(Builder)
         .Data.Add(Subject);
   }
}

partial record UserCategory
{
   static UserCategory Parser(DataReaderParserContext Context)
   {
      return new UserCategory
      {
         Id      = Context.RecordId(TableField.Id            ),
         Subject = Context.Description(TableField.Description),
      };
   }
   /// <summary>
   /// Returns categories in ascending id order and hands Parser to LegacyParser.ListAsync as the
   /// row mapper.
   /// </summary>
   public static IAsyncEnumerable<UserCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
   {
      const string @Query =
           $"""
            SELECT       UserCategory.id                   AS {TableField.Id          }
                        ,UserCategory.UserCategory         AS {TableField.Description }
            FROM         UserCategory
            ORDER BY     UserCategory.id ASC
            """
            ;

      System.String @query = @Query;

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @query, Token);
   }
}
