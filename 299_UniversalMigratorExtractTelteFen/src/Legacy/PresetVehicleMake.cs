/*
 * Reads preset_vehicle_makes into PresetVehicleMake records. ListAsync couples a fixed SELECT with
 * the private Parser and forwards both, with the connection details and cancellation token, to
 * LegacyParser. Parser fills the id, reference code, subject and audit fields from columns looked
 * up by name.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Legacy;

internal record PresetVehicleMake : LegacyBase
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

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base
         .GetDebuggerDisplayBuilder(Builder)
         .Data.Add([ReferenceCode, Subject]);

   /// <summary>
   /// Created_At and Updated_At pass through OldIsNull, while the audit ids are stored as read.
   /// </summary>
   private static PresetVehicleMake Parser(DataReaderParserContext Context)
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
   public static IAsyncEnumerable<PresetVehicleMake> ListAsync(
      string ConnectionString,
      DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      // There is no filter or ordering, and the column list must match the names Parser reads.
      const string Query = "SELECT id,reference_code,subject,created_by_id,created_at,updated_by_id,updated_at FROM preset_vehicle_makes";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
   }
}
