/*
 * Maps rows of dbo.tbl_Entity from the legacy database into immutable Entity records. ListAsync
 * passes a fixed query, the connection details and the private Parser method to
 * LegacyParser.ListAsync, which returns the results as an async stream. Parser builds one Entity
 * from named columns, translating the numeric kind through EntityKinds.Parse and filling the audit
 * fields inherited from AuditRecord<long>.
 */
using System.Collections.Immutable;
using System.Data.Common;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record Entity : AuditRecord<long>
{
  public required EntityKind Kind { get; init; }

  public required string Prefix { get; init; }

  public required string FirstName { get; init; }

  public required string MiddleName { get; init; }

  public required string LastName { get; init; }

  public required string CompanyName { get; init; }

  public required string CompanyNumber { get; init; }

  public required string CompanyType { get; init; }

  public required string NickName { get; init; }

  public required bool IsDeleted { get; init; }

  public required long? UserId { get; init; }

  public required string Initials { get; init; }

  public required string ReferenceCode { get; init; }

  public required string ExternalId { get; init; }

  /// <summary>
  /// Extends the base debugger text with the person and company name parts and the deleted flag.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add([FirstName, MiddleName, LastName, CompanyName])
    .Status.IsDeleted(IsDeleted);

  /// <summary>
  /// Some property names differ from their source columns: ReferenceCode comes from ReferenceNo and
  /// UniqueId from idEntity. Because the query selects tbl_Entity.*, every column named here must
  /// exist in that table.
  /// </summary>
  private static Entity Parser(DataReaderParserContext Context)
    => new()
    {
        Id = Context.TryParseLong("EntityId"),
        Kind = EntityKinds.Parse(Context.TryParseLong("EntityKindId")),
        IsDeleted = Context.TryParseBool("IsDeleted"),
        Prefix = Context.TryParseString("Prefix"),
        FirstName = Context.TryParseString("FirstName"),
        MiddleName = Context.TryParseString("MiddleName"),
        LastName = Context.TryParseString("LastName"),
        CompanyName = Context.TryParseString("CompanyName"),
        CompanyNumber = Context.TryParseString("CompanyNumber"),
        CompanyType = Context.TryParseString("CompanyType"),
        NickName = Context.TryParseString("NickName"),
        UserId = Context.TryParseLong("UserId").ZeroIsNull(),
        ExternalId = Context.ExternalId("ExternalId"),
        Initials = Context.TryParseString("Initials"),
        ReferenceCode = Context.TryParseString("ReferenceNo"),
        UniqueId = Context.UniqueId("idEntity"),
        Created_At = Context.CreatedOn("CreationDateTime"),
        Updated_At = Context.LastUpdatedOn("LastModifiedDateTime"),
        Created_By_UserName = Context.CreatedBy("CreatedBy"),
        Updated_By_UserName = Context.LastUpdatedBy("LastModifiedBy"),
    };

  public static IAsyncEnumerable<Entity> ListAsync(
    string ConnectionString,
    DatabaseConnectionType ConnectionType,
    CancellationToken Token = default)
  {
    // The 1 = 1 term filters nothing, so the only row removed is the one whose EntityId is 0;
    // deleted entities are still returned with IsDeleted set.
    var sql =
      """
      SELECT
        [tbl_Entity].*
      FROM
        dbo.tbl_Entity
      WHERE
        1 = 1
        AND NOT EntityId = 0
      """;

    // The query takes no parameters, and the cancellation token is passed through unchanged.
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
  }
}
