/*
 * Reads the preset_state table into PresetState records with a reference code and subject, plus
 * the audit ids and timestamps inherited from LegacyBase. ListAsync passes the query, Parser and
 * token to LegacyParser, which supplies the reader context that Parser consumes.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record PresetState : LegacyBase
{
   public required string ReferenceCode
   {
      get;
      init;
   }

   public required string Subject
   {
      get;
      init;
   }

   /// <summary>
   /// Extends the LegacyBase display with the reference code and subject, so both show in the
   /// debugger next to the base data.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base
         .GetDebuggerDisplayBuilder(Builder)
         .Data.Add([ReferenceCode, Subject]);

   private static PresetState Parser(DataReaderParserContext Context)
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
   public static IAsyncEnumerable<PresetState> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // Reads the whole table with no filter or order. Keep this list matched to the names read in
      // Parser.
      const string Query = "SELECT id,reference_code,subject,created_by_id,created_at,updated_by_id,updated_at FROM preset_state";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
   }
}
