/*
 * Reads preset_vehicle_body_types into PresetVehicleBodyType records with the same shape and
 * parsing as the other preset lookup records: id, reference code, subject, and the created and
 * updated audit columns. Parser maps each column by name, and ListAsync hands it to LegacyParser.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record PresetVehicleBodyType : LegacyBase
{
   /// <summary>
   /// This property is required and init-only, so Parser's object initializer cannot omit it.
   /// </summary>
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

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base
         .GetDebuggerDisplayBuilder(Builder)
         .Data.Add([ReferenceCode, Subject]);

   private static PresetVehicleBodyType Parser(DataReaderParserContext Context)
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
   public static IAsyncEnumerable<PresetVehicleBodyType> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // Selects all rows, unfiltered and unordered. Each column here is one that Parser reads by
      // name.
      const string Query = "SELECT id,reference_code,subject,created_by_id,created_at,updated_by_id,updated_at FROM preset_vehicle_body_types";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
   }
}
