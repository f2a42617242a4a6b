/*
 * Maps rows of the legacy process query into Process records that hold a subject and an active
 * flag. ListAsync exposes them as an async stream that LegacyParser builds from the query text and
 * the private Parser delegate. ToString and PrintMembers render the record in the same shape as
 * the other legacy records.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record Process : global::UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
    public required string Subject { get; init; }
    public required bool IsActive { get; init; }

    #region Debug
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(
      global::System.DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
      ;
    #endregion

    #region Parsing
    private static Process Parser(DataReaderParserContext Context)
    {
      long processId = Context.TryParseLong(LawLogixC.Process.Id);

      // IsActive is true only when the parsed text equals LawLogixC.Process.IsActiveYes; any other
      // stored value gives false.
      return new()
      {
        Id = processId,
        Subject = Context.TryParseString(LawLogixC.Process.Subject),
        IsActive = Context.TryParseString(LawLogixC.Process.IsActive).AsText().Equals(LawLogixC.Process.IsActiveYes),
      };
    }

    public static IAsyncEnumerable<Process> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
      string x = LawLogixC.Process.List;

      return LegacyParser.ListAsync<Process>(ConnectionString, ConnectionType, Parser, x, Token);
    }
    #endregion

    #region Parts
    /// <inheritdoc/>
    public override string ToString()
    {
      StringBuilder x = new();

      x.Append(LawLogixC.Process.TypeName);
      x.Append(Symbols.BraceOpen);

      if (PrintMembers(x))
        x.Append(Symbols.Whitespace);

      x.Append(Symbols.BraceClose);
      return x.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(
      StringBuilder builder)
    {
      // Base members are written first, and the comma is added only if the base wrote any.
      // Returning true makes ToString add the trailing space.
      if (base.PrintMembers(builder))
        builder.Append(Symbols.Comma);

      builder.Append(LawLogixC.Process.SubjectValue);
      builder.Append(Subject);

      builder.Append(LawLogixC.Process.IsActiveSetting);
      builder.Append(IsActive);
      return true;
    }
    #endregion
}
