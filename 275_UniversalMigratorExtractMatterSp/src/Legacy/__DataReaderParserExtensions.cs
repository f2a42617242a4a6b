/*
 * Extension helpers that read audit columns into nullable values. Created and Updated run
 * TryParseDateTime through OldIsNull, while CreatedBy and UpdatedBy run TryParseLong through
 * DefaultIsNull(0). Each has a default column name that callers can override; User passes
 * lowercase names.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

static class __DataReaderParserExtensions
{
  public static DateTime? Created(this DataReaderParserContext Context, String Column = "Created")
    => Context.TryParseDateTime(Column).OldIsNull();

  public static DateTime? Updated(this DataReaderParserContext Context, String Column = "Updated")
    => Context.TryParseDateTime(Column).OldIsNull();

  /// <summary>
  /// The column's date and time, as TryParseDateTime reads it.
  /// </summary>
  public static DateTime ParseDateTime(this DataReaderParserContext Context, String Column)
    => Context.TryParseDateTime(Column);

  /// <summary>
  /// The same DefaultIsNull(0) treatment User applies to branchid, so the creator id matches that
  /// column's handling.
  /// </summary>
  public static Int64? CreatedBy(this DataReaderParserContext Context, String Column = "CreatedBy")
    => Context.TryParseLong(Column).DefaultIsNull(0);

  public static Int64? UpdatedBy(this DataReaderParserContext Context, String Column = "UpdatedBy")
    => Context.TryParseLong(Column).DefaultIsNull(0);
}
