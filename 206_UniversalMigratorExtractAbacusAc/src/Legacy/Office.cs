/*
 * Turns the rows of the Office table into immutable Office records. ListAsync builds a fixed
 * SELECT and passes it, with Parser as the row mapper, to LegacyParser.ListAsync, which returns
 * the records as an async stream. Parser looks up each value by a column name from that SELECT, so
 * the two lists must change together. The remaining members print, hash and compare records field
 * by field, after the base record's own members.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>
/// Id is not declared here; it comes from the base record, and Parser fills it from the Office
/// column.
/// </summary>
internal record Office(): LegacyRecord<string>
{
  public required String Description { get; init; }
  public required String Street_1 { get; init; }
  public required String Street_2 { get; init; }
  public required String City { get; init; }
  public required String Region { get; init; }
  public required String PostalCode { get; init; }
  public required String FederalTaxId { get; init; }
  public required String Phone { get; init; }
  public required String Fax { get; init; }
  public required String DataNumber { get; init; }

  /// <summary>
  /// Adds Description after whatever the base builder writes, so the debugger shows each office by
  /// its description.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

  /// <summary>
  /// Maps one result row by column name. The FedTaxID column goes into FederalTaxId, and every name
  /// here must match a column selected in ListAsync.
  /// </summary>
  private static Office Parser(DataReaderParserContext Context) => new()
  {
    Id = Context.TryParseString("Office", true),
    Description = Context.TryParseString("Description", true),
    Street_1 = Context.TryParseString("Street_1", true),
    Street_2 = Context.TryParseString("Street_2", true),
    City = Context.TryParseString("City", true),
    Region = Context.TryParseString("Region", true),
    PostalCode = Context.TryParseString("PostalCode", true),
    FederalTaxId = Context.TryParseString("FedTaxID", true),
    Phone = Context.TryParseString("Phone", true),
    Fax = Context.TryParseString("Fax", true),
    DataNumber = Context.TryParseString("DataNumber", true)
  };

  /// <summary>
  /// The query has no filter, so every Office row is requested. Token is passed on unchanged.
  /// </summary>
  public static IAsyncEnumerable<Office> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
    CancellationToken Token = new CancellationToken())
  {
    var sqlCommand = new StringBuilder();
    sqlCommand.Append(@"SELECT Office,");
    sqlCommand.Append(@" Description,");
    sqlCommand.Append(@" Street_1,");
    sqlCommand.Append(@" Street_2,");
    sqlCommand.Append(@" City,");
    sqlCommand.Append(@" Region,");
    sqlCommand.Append(@" PostalCode,");
    sqlCommand.Append(@" FedTaxID,");
    sqlCommand.Append(@" Phone,");
    sqlCommand.Append(@" Fax,");
    sqlCommand.Append(@" DataNumber");
    sqlCommand.Append(@" FROM Office");
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlCommand.ToString(), Token);
  }

  /// <summary>
  /// Produces record-style text such as "Office { ..., Description = Main, ... }". The space before
  /// the closing brace depends on PrintMembers, which always returns true here.
  /// </summary>
  public override String ToString()
  {
    var builder = new StringBuilder();
    builder.Append(@"Office");
    builder.Append(@" { ");
    if (PrintMembers(builder))
      builder.Append(' ');
    builder.Append('}');
    return builder.ToString();
  }

  /// <summary>
  /// Base members come first, and a comma follows only if the base wrote any. A null string appends
  /// nothing, so it shows as an empty value.
  /// </summary>
  protected override Boolean PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");
    builder.Append(@"Description = ");
    builder.Append(Description);
    builder.Append(@", Street_1 = ");
    builder.Append(Street_1);
    builder.Append(@", Street_2 = ");
    builder.Append(Street_2);
    builder.Append(@", City = ");
    builder.Append(City);
    builder.Append(@", Region = ");
    builder.Append(Region);
    builder.Append(@", PostalCode = ");
    builder.Append(PostalCode);
    builder.Append(@", FederalTaxId = ");
    builder.Append(FederalTaxId);
    builder.Append(@", Phone = ");
    builder.Append(Phone);
    builder.Append(@", Fax = ");
    builder.Append(Fax);
    builder.Append(@", DataNumber = ");
    builder.Append(DataNumber);
    return true;
  }

  /// <summary>
  /// Each field folds into the running hash in a fixed order: from base hash h, Description d gives
  /// h*factor+d, then Street_1 s gives (h*factor+d)*factor+s. The products wrap in the default
  /// unchecked context, and a null string hashes as 0.
  /// </summary>
  public override Int32 GetHashCode()
  {
    const Int32 factor = -1521134295;
    var hash = base.GetHashCode();
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(Description);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(Street_1);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(Street_2);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(City);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(Region);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(PostalCode);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(FederalTaxId);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(Phone);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(Fax);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(DataNumber);
    return hash;
  }

  /// <summary>
  /// Returns true at once for the same instance. Otherwise the base comparison must pass before any
  /// field is read, and strings compare ordinally, so "Main" and "MAIN" make two records unequal.
  /// </summary>
  public virtual Boolean Equals(Office? other) =>
    ReferenceEquals(this, other) || base.Equals(other) &&
    EqualityComparer<String>.Default.Equals(Description, other.Description) &&
    EqualityComparer<String>.Default.Equals(Street_1, other.Street_1) &&
    EqualityComparer<String>.Default.Equals(Street_2, other.Street_2) &&
    EqualityComparer<String>.Default.Equals(City, other.City) &&
    EqualityComparer<String>.Default.Equals(Region, other.Region) &&
    EqualityComparer<String>.Default.Equals(PostalCode, other.PostalCode) &&
    EqualityComparer<String>.Default.Equals(FederalTaxId, other.FederalTaxId) &&
    EqualityComparer<String>.Default.Equals(Phone, other.Phone) &&
    EqualityComparer<String>.Default.Equals(Fax, other.Fax) &&
    EqualityComparer<String>.Default.Equals(DataNumber, other.DataNumber);
}
