/*
 * Loads every row of dbo.users into immutable User records, ordered by full name. ListAsync hands
 * its fixed query and the private Parser to LegacyParser.ListAsync, which produces the records.
 * Parser maps each row by column name, so its column names must match the select list. Audit
 * columns go through the Created, Updated, CreatedBy and UpdatedBy extensions. BranchId,
 * Created_By and Updated_By go through DefaultIsNull(0), which WorksForUserId does not.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// Keyed by the numeric userid; the four audit interfaces are backed by the nullable audit
/// properties below.
/// </summary>
record User : LegacyRecord<long>, ICreated_At, ICreated_By, IUpdated_At, IUpdated_By
{
  public required string Name_Full { get; init; }

  public required string Name_Initials { get; init; }

  public required string Alias { get; init; }

  public required string User_ActiveDirectory { get; init; }

  public required string User_Sql { get; init; }

  public required string UserTypeId { get; init; }

  public required string CcType { get; init; }

  public required string Email { get; init; }

  /// <summary>
  /// Not nullable and parsed without DefaultIsNull, so a stored 0 stays 0 here.
  /// </summary>
  public required long WorksForUserId { get; init; }

  public required string SecurityRoleId { get; init; }

  /// <summary>
  /// Nullable because Parser runs the parsed branchid through DefaultIsNull(0).
  /// </summary>
  public required long? BranchId { get; init; }

  public required string DepartmentId { get; init; }

  public required string Phone_Extension { get; init; }

  public required string Phone_Direct { get; init; }

  public required string Phone_Fax { get; init; }

  public required bool IsActive { get; init; }

  public required DateTime? Created_At { get; init; }

  public required DateTime? Updated_At { get; init; }

  public required long? Created_By { get; init; }

  public required long? Updated_By { get; init; }

  /// <summary>
  /// Extends the base debugger text with the user's full name.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name_Full);

  /// <summary>
  /// Builds one User from the current row, reading each field by its column name, so the order of
  /// these assignments does not matter.
  /// </summary>
  private static User Parser(DataReaderParserContext Context) => new()
  {
    Id = Context.TryParseLong("userid"!),
    Name_Full = Context.TryParseString("name_full", true)!,
    Name_Initials = Context.TryParseString("name_initials", true)!,
    User_ActiveDirectory = Context.TryParseString("user_activedirectory", true)!,
    User_Sql = Context.TryParseString("user_sql", true)!,
    Alias = Context.TryParseString("alias", true)!,
    UserTypeId = Context.TryParseString("usertypeid", true)!,
    CcType = Context.TryParseString("cctype", true)!,
    Email = Context.TryParseString("email", true)!,
    WorksForUserId = Context.TryParseLong("worksforuserid"!),
    SecurityRoleId = Context.TryParseString("securityroleid", true)!,
    BranchId = Context.TryParseLong("branchid"!).DefaultIsNull(0),
    DepartmentId = Context.TryParseString("departmentid", true)!,
    IsActive = Context.TryParseBool("isactive"!),
    Phone_Direct = Context.TryParseString("phone_direct", true)!,
    Phone_Fax = Context.TryParseString("phone_fax", true)!,
    Phone_Extension = Context.TryParseString("phone_extension", true)!,
    Created_At = Context.Created("created"!),
    Updated_At = Context.Updated("updated"!),
    Created_By = Context.CreatedBy("createdby"!),
    Updated_By = Context.UpdatedBy("updatedby"!),
  };

  /// <summary>
  /// Streams users as an async sequence, passing Token through to LegacyParser.
  /// </summary>
  public static IAsyncEnumerable<User> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // "order by 2" sorts by name_full, the second column of the select list, so reordering the
    // columns changes the sort.
    const string sql = """
      select userid, name_full, name_initials, user_activedirectory, user_sql, [alias], usertypeid, cctype, email, worksforuserid, securityroleid, branchid, departmentid, isactive, phone_direct, phone_fax, phone_extension, created, updated, createdby, updatedby
      from dbo.users
      order by 2
      """;

    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
  }
}
