/*
 * Loads dbo.usertypes into UserType records keyed by the usertypeid string and ordered by it. The
 * query has no separate code column, so Parser fills both Id and ReferenceCode from usertypeid.
 * ListAsync passes the query and Parser to LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

record UserType : LegacyRecord<string>
{
  public required string ReferenceCode { get; init; }

  public required bool IsActive { get; init; }

  /// <summary>
  /// Shows the reference code and reports IsActive as the enabled status.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode).Status.IsEnabled(IsActive);

  /// <summary>
  /// Reads usertypeid twice, so Id and ReferenceCode always hold the same text.
  /// </summary>
  private static UserType Parser(DataReaderParserContext Context) => new()
  {
    Id = Context.TryParseString("usertypeid"!, true)!,
    ReferenceCode = Context.TryParseString("usertypeid"!, true)!,
    IsActive = Context.TryParseBool("isactive"!),
  };

  public static IAsyncEnumerable<UserType> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    const string sql = """
      select usertypeid, isactive
      from dbo.usertypes
      order by 1
      """;

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
  }
}
