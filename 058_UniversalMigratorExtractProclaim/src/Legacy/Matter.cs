/*
 * Reads the non-deleted rows of the legacy Matter table and turns each into a Matter record.
 * ListAsync builds the query with the schema prefix and passes it, together with the row mapper
 * Parser, to LegacyParser.ListAsync, which calls Parser once per row.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal record Matter : LegacyRecord<string> {
  public required long PracticeAreaId { get; init; }
  public required string ReferenceCode { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

  private static Matter Parser(DataReaderParserContext Context) =>
    new() {
      Id = Context.TryParseString(Properties.Common.MatterIdColumn, true),
      ReferenceCode = Context.TryParseString(Properties.Common.MatterIdColumn, true),
      PracticeAreaId = Context.TryParseLong(Properties.Common.PracticeAreaIdColumn),
    };

  public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default) {
    // Schema is pasted directly in front of the table name, so it must already include any
    // separator. Rows come back in ascending Id order.
    String Sql = $"SELECT * FROM `{Schema}Matter` WHERE `IsDeleted` = 0 ORDER BY `Id` ASC";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
  }
}
