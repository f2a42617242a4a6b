/*
 * Reads every row of the legacy email table into immutable Email records for extraction. ListAsync
 * builds a SELECT over the email and audit columns named in DataWindowSchema. It hands that query
 * and the private Parser to LegacyParser.ListAsync, which returns the records as an async stream.
 * Parser reads back the same schema constants, so the column list and the initializer must change
 * together.
 */
using RecursiveDescent.Parsers.DataWindow;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Email rows are keyed by a Guid Id from AuditRecord&lt;Guid&gt;, beside the created and updated
/// user and timestamp fields that Parser also fills.
/// </summary>
internal record Email
    : AuditRecord<Guid>
{
    public required Guid Security_Token { get; init; }

    public required string Folder { get; init; }

    public required string FileName { get; init; }

    public required DateTime Received_At { get; init; }

    public required string From { get; init; }

    public required string To { get; init; }

    public required string CC { get; init; }

    public required string Subject { get; init; }

    #region Utilities

    /// <summary>
    /// Appends the subject to the Data section of whatever the base builder already shows, so
    /// debugger views identify an email by its subject.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base
            .GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject)
            ;

    #endregion

    #region Consumption

    /// <summary>
    /// Each property is read by its schema column name; the null-forgiving operators only silence
    /// compiler nullability warnings and do not reject missing values.
    /// </summary>
    static Email Parser(DataReaderParserContext Context) =>
        new()
        {
            Id = Context.TryParseGuid(DataWindowSchema.Email.Id),
            Security_Token = Context.TryParseGuid(DataWindowSchema.Email.Security_Token),
            Folder = Context.TryParseString(DataWindowSchema.Email.Folder)!,
            FileName = Context.TryParseString(DataWindowSchema.Email.FileName)!,
            Received_At = Context.TryParseDateTime(DataWindowSchema.Email.Received_At)!,
            From = Context.TryParseString(DataWindowSchema.Email.From)!,
            To = Context.TryParseString(DataWindowSchema.Email.To)!,
            CC = Context.TryParseString(DataWindowSchema.Email.CC)!,
            Subject = Context.TryParseString(DataWindowSchema.Email.Subject)!,
            Created_By_UserId = Context.Created_By(DataWindowSchema.Audit.Created_By),
            Updated_By_UserId = Context.Updated_By(DataWindowSchema.Audit.Updated_By),
            Created_At_Local = Context.Created_At(DataWindowSchema.Audit.Created_At),
            Updated_At_Local = Context.Updated_At(DataWindowSchema.Audit.Updated_At),
        };

    public static IAsyncEnumerable<Email> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // No WHERE clause is added, so the whole table is streamed; every column appended here
        // must also be read in Parser, and the reverse.
        string SqlStatement =
            $"SELECT {string.Join(", ", [
                DataWindowSchema.Email.Id,
                DataWindowSchema.Email.Security_Token,
                DataWindowSchema.Email.Folder,
                DataWindowSchema.Email.FileName,
                DataWindowSchema.Email.Received_At,
                DataWindowSchema.Email.From,
                DataWindowSchema.Email.To,
                DataWindowSchema.Email.CC,
                DataWindowSchema.Email.Subject,
                DataWindowSchema.Audit.Created_By,
                DataWindowSchema.Audit.Updated_By,
                DataWindowSchema.Audit.Created_At,
                DataWindowSchema.Audit.Updated_At,
            ])} " +
            $"FROM {DataWindowSchema.Email.TableName}";

        return
            LegacyParser
                .ListAsync(
                    ConnectionString,
                    ConnectionType,
                    Parser,
                    SqlStatement,
                    Token
                );
    }
    #endregion
}
