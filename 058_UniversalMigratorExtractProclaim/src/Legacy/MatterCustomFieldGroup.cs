/*
 * Reads the non-deleted custom field groups and maps the GroupSubject and GroupDisplayOrder
 * columns onto each record. It does this by pairing a row Parser with a schema-prefixed query that
 * runs through LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal record MatterCustomFieldGroup : LegacyRecord<long> {
  public required string Subject { get; init; }
  public required long DisplayOrder { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Subject);

  private static MatterCustomFieldGroup Parser(DataReaderParserContext Context) =>
    new() {
      Id = Context.TryParseLong("MatterCustomFieldGroupId"),
      Subject = Context.TryParseString("GroupSubject", true),
      DisplayOrder = Context.TryParseLong("GroupDisplayOrder"),
    };

  public static IAsyncEnumerable<MatterCustomFieldGroup> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default) {
    // The query has no ORDER BY, so DisplayOrder is carried on each record for callers to sort by;
    // it is not applied here.
    String Sql = $"SELECT * FROM `{Schema}MatterCustomFieldGroup` WHERE `IsDeleted` = 0";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
  }
}
