/*
 * Loads matter custom field definitions and their preset choices from the legacy database. Each
 * record type pairs a private Parser, which maps one row's columns to required properties, with a
 * ListAsync that builds a schema-prefixed query and streams the parsed rows through
 * LegacyParser.ListAsync. Presets point to definitions through MatterCustomFieldDefinitionId, and
 * definitions point to groups through MatterCustomFieldGroupId.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal record MatterCustomFieldDefinition : LegacyRecord<long> {
  public required MatterCustomFieldDefinitionType Type { get; init; }
  public required long MatterCustomFieldGroupId { get; init; }
  public required string Subject { get; init; }
  public required string ReferenceCode { get; init; }
  public required long DisplayOrder { get; init; }
  public required bool IsRequired { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Type.Add(Type)
    .Data.Add(Subject)
    .Status.IsRequired(IsRequired);

  private static MatterCustomFieldDefinition Parser(DataReaderParserContext Context) =>
    new() {
      Id = Context.TryParseLong("MatterCustomFieldDefinitionId"),
      Type = Context.TryParseEnum<MatterCustomFieldDefinitionType>("Type"),
      MatterCustomFieldGroupId = Context.TryParseLong("MatterCustomFieldGroupId"),
      ReferenceCode = Context.TryParseString("ReferenceCode", true),
      DisplayOrder = Context.TryParseLong("DisplayOrder"),
      Subject = Context.TryParseString("Subject", true),
      IsRequired = Context.TryParseBool("IsRequired"),
    };

  public static IAsyncEnumerable<MatterCustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default) {
    // Only rows with Usage 0 are kept. Sorting by group and then by DisplayOrder returns each
    // group's fields together, in display sequence. The ASC keyword applies to DisplayOrder only;
    // the group column sorts ascending by default.
    String Sql = $"SELECT * FROM `{Schema}MatterCustomFieldDefinition` WHERE `IsDeleted` = 0 AND `Usage` = 0 ORDER BY `MatterCustomFieldGroupId`, `DisplayOrder` ASC";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
  }
}

internal record MatterCustomFieldPreset : LegacyRecord<long> {
  public required long MatterCustomFieldDefinitionId { get; init; }
  public required string ReferenceCode { get; init; }
  public required string Subject { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Subject);

  private static MatterCustomFieldPreset Parser(DataReaderParserContext Context) =>
    new() {
      Id = Context.TryParseLong("PresetId"),
      MatterCustomFieldDefinitionId = Context.TryParseLong("MatterCustomFieldDefinitionId"),
      ReferenceCode = Context.TryParseString("PresetReferenceCode", true),
      Subject = Context.TryParseString("SelectionPreview", true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Coalesce(),
    };

  public static IAsyncEnumerable<MatterCustomFieldPreset> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default) {
    // This query has no ORDER BY, so presets arrive in whatever order the database returns them.
    String Sql = $"SELECT * FROM `{Schema}MatterCustomFieldPreset` WHERE `IsDeleted` = 0";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
  }
}
