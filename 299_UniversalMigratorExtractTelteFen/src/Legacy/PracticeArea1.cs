/*
 * Reads the practice_areas table into immutable PracticeArea1 records. ListAsync hands a fixed
 * column list and the private Parser to LegacyParser, and Parser maps each named column onto
 * properties inherited from PracticeAreaBase and LegacyBase.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record PracticeArea1 : PracticeAreaBase
{
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base
         .GetDebuggerDisplayBuilder(Builder)
         .Data.Add([ReferenceCode, Subject]);

   /// <summary>
   /// Builds one record from the reader context. Every column name read here appears in the SELECT
   /// below, so the two lists must change together.
   /// </summary>
   private static PracticeArea1 Parser(DataReaderParserContext Context)
      => new()
      {
         Id = Context.TryParseLong("id"),
         ReferenceCode = Context.TryParseString("reference_code", true),
         Subject = Context.TryParseString("subject", true),

         Created_ById = Context.TryParseLong("created_by_id"),
         Created_At = Context.TryParseDateTime("created_at").OldIsNull(),
         Updated_ById = Context.TryParseLong("updated_by_id"),
         Updated_At = Context.TryParseDateTime("updated_at").OldIsNull(),
      };
   public static IAsyncEnumerable<PracticeArea1> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // There is no WHERE or ORDER BY, so all rows are returned in whatever order the database
      // yields them.
      const string Query = "SELECT id,reference_code,subject,created_by_id,created_at,updated_by_id,updated_at FROM practice_areas";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
   }
}
