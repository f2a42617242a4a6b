/*
 * Reads practice_areas into PracticeArea2 records, which add expected_resolution_days and
 * parent_id to the reference code and subject kept by PracticeAreaBase. ListAsync pairs the query
 * with Parser and leaves the reading to LegacyParser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record PracticeArea2 : PracticeAreaBase
{
   /// <summary>
   /// This property is required, so every object initializer must assign it, even when the value is
   /// null.
   /// </summary>
   public required long? ExpectedResolutionDays
   {
      get;
      init;
   }

   public required long? ParentId
   {
      get;
      init;
   }

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base
         .GetDebuggerDisplayBuilder(Builder)
         .Data.Add([ReferenceCode, Subject]);

   /// <summary>
   /// expected_resolution_days is stored as read, while parent_id goes through ZeroIsNull first and
   /// the two timestamps go through OldIsNull.
   /// </summary>
   private static PracticeArea2 Parser(DataReaderParserContext Context)
      => new()
      {
         Id = Context.TryParseLong("id"),
         ReferenceCode = Context.TryParseString("reference_code", true),
         Subject = Context.TryParseString("subject", true),
         ExpectedResolutionDays = Context.TryParseLong("expected_resolution_days"),
         ParentId = Context.TryParseLong("parent_id").ZeroIsNull(),

         Created_ById = Context.TryParseLong("created_by_id"),
         Created_At = Context.TryParseDateTime("created_at").OldIsNull(),
         Updated_ById = Context.TryParseLong("updated_by_id"),
         Updated_At = Context.TryParseDateTime("updated_at").OldIsNull(),
      };
   public static IAsyncEnumerable<PracticeArea2> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // This column list must stay in step with the names Parser reads. The whole table is
      // selected with no filter or ordering.
      const string Query = "SELECT id,reference_code,subject,expected_resolution_days,parent_id,created_by_id,created_at,updated_by_id,updated_at FROM practice_areas";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
   }
}
