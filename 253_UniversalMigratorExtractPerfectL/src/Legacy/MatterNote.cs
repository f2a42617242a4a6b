/*
 * Describes one note attached to a client matter and reads all such notes from the legacy SQL
 * Server database. ListAsync pairs the fixed SqlServer.QueryMatterNote text with the private
 * Parser and hands both to LegacyParser.ListAsync, which uses Parser to turn each row it reads
 * into a record. Parser fills every property from a DataReaderParserContext in one object
 * initializer.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterNote : LegacyRecord<long>, IHasMatter, IHasClient
{
   public required string ClientCode { get; init; }

   public required string MatterCode { get; init; }

   public required string Subject { get; init; }

   public required string Description { get; init; }

   public required DateTime Created_At { get; init; }

   public required DateTime Updated_At { get; init; }

   public required string Created_By { get; init; }

   public required string Updated_By { get; init; }

   /// <summary>
   /// Extends the base debugger text with the note subject.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.
      GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

   private static MatterNote Parser(DataReaderParserContext Context) => new()
   {
      Id = Context.RowId(SqlServer.Columns.NoteID),
      ClientCode = Context.ClientCode(SqlServer.Columns.ClientCode),
      MatterCode = Context.MatterCode(SqlServer.Columns.MatterCode),
      Subject = Context.TryParseString(SqlServer.Columns.Subject, true),
      Description = Context.Notes(SqlServer.Columns.Note),
      Created_At = Context.CreatedAt(SqlServer.Columns.AddedOn, SqlServer.Columns.AddedTime),
      Updated_At = Context.UpdatedAt(SqlServer.Columns.LastChgOn, SqlServer.Columns.LastChgTime),
      Created_By = Context.CreatedBy(SqlServer.Columns.AddedBy),
      Updated_By = Context.UpdatedBy(SqlServer.Columns.LastChgBy)
   };

   public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      var sql = SqlServer.QueryMatterNote;
      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
   }
}
