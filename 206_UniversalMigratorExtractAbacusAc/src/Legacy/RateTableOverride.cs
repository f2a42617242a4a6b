/*
 * Reads rate overrides from the Ratetaboverride table into immutable records, each pairing a
 * client, matter and timekeeper with a rate table number and a rate. ListAsync supplies the query
 * and Parser to LegacyParser.ListAsync. The other members print, hash and compare records field by
 * field on top of the base record.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record RateTableOverride(): LegacyRecord
{
  public required String ClientCode { get; init; }
  public required String MatterCode { get; init; }
  public required String Timekeeper { get; init; }
  public required Int64 RateTable { get; init; }
  public required Decimal Rate { get; init; }

  /// <summary>
  /// Orders the debugger text as client and matter, then the rate, then the timekeeper and rate
  /// table number.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Prefix.Add(ClientCode, MatterCode)
      .Data.Add(Rate)
      .Postfix.Add(Timekeeper)
      .Postfix.AddExpression(RateTable, "X");

  /// <summary>
  /// Sets only these five properties. RateTable is read under the alias given in the query, not
  /// under the stored column name.
  /// </summary>
  private static RateTableOverride Parser(DataReaderParserContext Context) => new()
  {
    ClientCode = Context.TryParseString("ClientCode", true),
    MatterCode = Context.TryParseString("MatterCode", true),
    Timekeeper = Context.TryParseString("Timekeeper", true),
    RateTable = Context.TryParseLong("RateTable"),
    Rate = Context.TryParseDecimal("Rate")
  };

  /// <summary>
  /// The stored column is RateTableNo, and the AS RateTable alias is what lets Parser find it by
  /// the property's name.
  /// </summary>
  public static IAsyncEnumerable<RateTableOverride> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType,
    CancellationToken Token = new CancellationToken())
  {
    var sqlCommand = new StringBuilder();
    sqlCommand.Append(@"SELECT ClientCode,");
    sqlCommand.Append(@" MatterCode,");
    sqlCommand.Append(@" Timekeeper,");
    sqlCommand.Append(@" RateTableNo AS RateTable,");
    sqlCommand.Append(@" Rate");
    sqlCommand.Append(@" FROM Ratetaboverride");
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sqlCommand.ToString(), Token);
  }

  public override String ToString()
  {
    var builder = new StringBuilder();
    builder.Append(@"RateTableOverride");
    builder.Append(@" { ");
    if (PrintMembers(builder))
      builder.Append(' ');
    builder.Append('}');
    return builder.ToString();
  }

  /// <summary>
  /// The numbers use ToString() with no format, so the current culture sets the decimal separator
  /// shown for Rate.
  /// </summary>
  protected override Boolean PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");
    builder.Append(@"ClientCode = ");
    builder.Append(ClientCode);
    builder.Append(@", MatterCode = ");
    builder.Append(MatterCode);
    builder.Append(@", Timekeeper = ");
    builder.Append(Timekeeper);
    builder.Append(@", RateTable = ");
    builder.Append(RateTable.ToString());
    builder.Append(@", Rate = ");
    builder.Append(Rate.ToString());
    return true;
  }

  /// <summary>
  /// Uses the same ordered fold as the other records. Decimal hashes match for equal values, so 1.0
  /// and 1.00 hash alike, as Equals requires.
  /// </summary>
  public override Int32 GetHashCode()
  {
    const Int32 factor = -1521134295;
    var hash = base.GetHashCode();
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(ClientCode);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(MatterCode);
    hash = hash * factor + EqualityComparer<String>.Default.GetHashCode(Timekeeper);
    hash = hash * factor + EqualityComparer<Int64>.Default.GetHashCode(RateTable);
    hash = hash * factor + EqualityComparer<Decimal>.Default.GetHashCode(Rate);
    return hash;
  }

  /// <summary>
  /// Rate compares by numeric value, so 1.0 equals 1.00 even though PrintMembers shows them
  /// differently.
  /// </summary>
  public virtual Boolean Equals(RateTableOverride? other) =>
    ReferenceEquals(this, other) || base.Equals(other) &&
    EqualityComparer<String>.Default.Equals(ClientCode, other.ClientCode) &&
    EqualityComparer<String>.Default.Equals(MatterCode, other.MatterCode) &&
    EqualityComparer<String>.Default.Equals(Timekeeper, other.Timekeeper) &&
    EqualityComparer<Int64>.Default.Equals(RateTable, other.RateTable) &&
    EqualityComparer<Decimal>.Default.Equals(Rate, other.Rate);
}
