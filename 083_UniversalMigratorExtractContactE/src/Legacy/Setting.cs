/*
 * Holds one row of the legacy SETTINGS table as an immutable record keyed by a string id. The
 * private Parser builds a Setting from a row in the reader context. ListAsync passes that parser
 * and a fixed query to LegacyParser.ListAsync, which returns the rows as an async stream. The
 * second partial part hand-writes value equality, hashing and the copy constructor, each chaining
 * to LegacyRecord first and then covering Type, Description, Owner and Data in that order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy
{
  internal partial record Setting
    : UniversalMigrator.Storage.Legacy.LegacyRecord<string>
  {
    public required SettingType Type { get; init; }
    public required string Description { get; init; }
    public required string Owner { get; init; }
    /// <summary>
    /// Equality and hashing compare this array by reference, so two settings holding equal bytes in
    /// separate arrays are not equal.
    /// </summary>
    public required byte[]? Data { get; init; }

    #region Debugging

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(Description);

    #endregion

    #region Database

    /// <summary>
    /// Maps columns by name: UNIQUE_NAME becomes the string Id, and the numeric SETTING_TYPE is
    /// converted by SettingTypes.Parse.
    /// </summary>
    private static Setting Parser(DataReaderParserContext Context)
    {
      return new Setting
      {
        Id = Context.TryParseString(@"UNIQUE_NAME"),
        Type = SettingTypes.Parse(Context.TryParseLong(@"SETTING_TYPE")),
        Description = Context.TryParseString(@"DESCRIPTION"),
        Owner = Context.TryParseString(@"OWNER"),
        Data = Context.TryParseBytes(@"DATA")
      };
    }

    public static IAsyncEnumerable<Setting> ListAsync(
      string ConnectionString,
      UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
    {
      const string sql = @"SELECT * FROM [SETTINGS] ORDER BY [Id]";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion

    #region Formatting

    public override string ToString()
    {
      var builder = new StringBuilder();
      builder.Append(@"Setting");
      builder.Append(@" { ");
      // PrintMembers here always returns true, so the result has the form "Setting { members }".
      if (this.PrintMembers(builder)) builder.Append(@" ");
      builder.Append(@"}");
      return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
      if (base.PrintMembers(builder)) builder.Append(@", ");
      builder.Append(@"Type = ");
      builder.Append(Type.ToString());
      builder.Append(@", ");
      builder.Append(@"Description = ");
      builder.Append(Description);
      builder.Append(@", ");
      builder.Append(@"Owner = ");
      builder.Append(Owner);
      builder.Append(@", ");
      builder.Append(@"Data = ");
      // StringBuilder has no byte[] overload, so a non-null array prints as its type name and a
      // null one prints nothing.
      builder.Append(Data);
      return true;
    }

    #endregion
  }

  internal partial record Setting
    : System.IEquatable<Setting>
  {
    /// <summary>
    /// Each step computes running * -1521134295 + memberHash, so swapping two member values changes
    /// the hash.
    /// </summary>
    public override int GetHashCode()
    {
      return (((base.GetHashCode() * -1521134295
        + EqualityComparer<SettingType>.Default.GetHashCode(this.Type)) * -1521134295
        + EqualityComparer<string>.Default.GetHashCode(this.Description)) * -1521134295
        + EqualityComparer<string>.Default.GetHashCode(this.Owner)) * -1521134295
        + EqualityComparer<byte[]?>.Default.GetHashCode(this.Data);
    }

    public virtual bool Equals(Setting? other)
    {
      // The null-forgiving other! relies on base.Equals having returned false for a null other,
      // because && stops at the first false.
      return ((object)this == other) || (base.Equals(other)
        && EqualityComparer<SettingType>.Default.Equals(this.Type, other!.Type)
        && EqualityComparer<string>.Default.Equals(this.Description, other.Description)
        && EqualityComparer<string>.Default.Equals(this.Owner, other.Owner)
        && EqualityComparer<byte[]?>.Default.Equals(this.Data, other.Data));
    }

    protected override System.Type EqualityContract
    {
      get => typeof(Setting);
    }

    /// <summary>
    /// Used by with expressions; Data is copied as a reference, so the clone shares the same array.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected Setting(Setting original)
      : base(original)
    {
      this.Type = original.Type;
      this.Description = original.Description;
      this.Owner = original.Owner;
      this.Data = original.Data;
    }

    public Setting()
    {
    }
  }
}
