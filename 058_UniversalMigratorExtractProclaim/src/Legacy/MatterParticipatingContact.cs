/*
 * Reads the non-deleted links between matters and contacts in ascending Id order. Each link
 * records the participant role and the custom field definition id stored with it, and rows are
 * mapped by a private Parser run through LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Extract.Proclaim.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal record MatterParticipatingContact : LegacyRecord {
  public required string MatterId { get; init; }
  public required string ParticipantRoleId { get; init; }
  public required long ContactId { get; init; }
  public required long FieldId { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

  /// <summary>
  /// The matter, role and contact column names come from the Resources class rather than
  /// Properties.Common. FieldId is read from the MatterCustomFieldDefinitionId column.
  /// </summary>
  private static MatterParticipatingContact Parser(DataReaderParserContext Context) =>
    new() {
      MatterId = Context.TryParseString(Resources.MatterIdColumn, true),
      ParticipantRoleId = Context.TryParseString(Resources.ParticipantRoleIdColumn, true),
      ContactId = Context.TryParseLong(Resources.ContactIdColumn),
      FieldId = Context.TryParseLong("MatterCustomFieldDefinitionId"),
    };

  public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default) {
    // Rows are sorted by the table's own Id column, which Parser does not copy onto the record.
    String Sql = $"SELECT * FROM `{Schema}MatterParticipatingContact` WHERE `IsDeleted` = 0 ORDER BY `Id` ASC";

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
  }
}
