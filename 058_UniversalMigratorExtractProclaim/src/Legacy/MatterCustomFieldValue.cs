/*
 * Streams every non-deleted custom field value row. Each row ties a matter id to a field
 * definition id and the stored text, and is read by a row Parser that is handed to
 * LegacyParser.ListAsync with a schema-prefixed query.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

/// <summary>
/// Unlike the other records here, this one derives from the non-generic LegacyRecord and its Parser
/// sets no Id. Its link data is MatterId together with MatterCustomFieldDefinitionId.
/// </summary>
internal record MatterCustomFieldValue : LegacyRecord {
  public required string MatterId { get; init; }
  public required long MatterCustomFieldDefinitionId { get; init; }
  public required string Value { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Value);

  private static MatterCustomFieldValue Parser(DataReaderParserContext Context) =>
    new() {
      MatterId = Context.TryParseString(Properties.Common.MatterIdColumn, true),
      MatterCustomFieldDefinitionId = Context.TryParseLong("MatterCustomFieldDefinitionId"),
      Value = Context.TryParseString("Value", true),
    };

  public static IAsyncEnumerable<MatterCustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, String Schema, CancellationToken Token = default) {
    String Sql = $"SELECT * FROM `{Schema}MatterCustomFieldValue` WHERE `IsDeleted`=0";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
  }
}
