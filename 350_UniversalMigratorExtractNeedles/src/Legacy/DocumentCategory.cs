/*
 * Lists the categories used in the Documents table, one record per distinct Category value, with
 * the category text serving as both Id and Subject.
 */
using System.Data;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal record DocumentCategory : LegacyRecord<string>
{
  public required string? Subject { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

  private static DocumentCategory Parser(DataReaderParserContext Context)
  {
    string subject = Context.TryParseString("Category")!;

    return new DocumentCategory
    {
      Id = subject,
      Subject = subject
    };
  }

  public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    string command = "SELECT DISTINCT Category FROM Documents";

    // Blank categories are dropped after reading, and Distinct then removes any record equal to an
    // earlier one.
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token).Where(x => x.Id.IsNotBlank()).Distinct();
  }
}
