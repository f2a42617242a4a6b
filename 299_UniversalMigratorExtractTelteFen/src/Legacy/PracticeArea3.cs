/*
 * Reads practice_areas into PracticeArea3 records, which carry parent_id alongside the base
 * reference code and subject but no resolution days. Parser maps each column by name, and
 * ListAsync hands it to LegacyParser together with the query and cancellation token.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record PracticeArea3 : PracticeAreaBase
{
   /// <summary>
   /// This is a required init-only property: Parser must set it, and the record cannot change it
   /// once built.
   /// </summary>
   public required long? ParentId
   {
      get;
      init;
   }

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base
         .GetDebuggerDisplayBuilder(Builder)
         .Data.Add([ReferenceCode, Subject]);

   private static PracticeArea3 Parser(DataReaderParserContext Context)
      => new()
      {
         Id = Context.TryParseLong("id"),
         ParentId = Context.TryParseLong("parent_id").ZeroIsNull(),
         ReferenceCode = Context.TryParseString("reference_code", true),
         Subject = Context.TryParseString("subject", true),

         Created_ById = Context.TryParseLong("created_by_id"),
         Created_At = Context.TryParseDateTime("created_at").OldIsNull(),
         Updated_ById = Context.TryParseLong("updated_by_id"),
         Updated_At = Context.TryParseDateTime("updated_at").OldIsNull(),
      };
   public static IAsyncEnumerable<PracticeArea3> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // Selects every row of the table, and Parser reads each column named here by name.
      const string Query = "SELECT id,parent_id,reference_code,subject,created_by_id,created_at,updated_by_id,updated_at FROM practice_areas";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
   }
}
