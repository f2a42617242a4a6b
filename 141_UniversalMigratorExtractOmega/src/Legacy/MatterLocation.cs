/*
 * Reads the same legacy Matter table as Matter but keeps only an id, a reference code and the
 * subject for each row. ListAsync passes a local parser and the query to LegacyParser.ListAsync
 * and returns the resulting async sequence.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// legacy data class matters
/// </summary>
internal record MatterLocation : LegacyRecord<string>
{
    /// <value>reference code</value>
    public required string ReferenceCode { get; init; }

    /// <value>subject</value>
    public required string Subject { get; init; }

    /// <summary>
    /// The debugger text adds the reference code and subject after the base entries.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add([
            ReferenceCode,
            Subject
        ]);
    }

    public static IAsyncEnumerable<MatterLocation> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        static MatterLocation Parser(DataReaderParserContext Context)
        {
            Context.TryParseString("Matter_Type1");
            // Here ReferenceCode comes from the Fixed_Matter_Id column, read as a string. Matter
            // reads that column as a long and takes its ReferenceCode from Matter_Id instead.
            return new MatterLocation {
                Id = Context.TryParseString("Matter_Id"),
                ReferenceCode = Context.TryParseString("Fixed_Matter_Id"),
                Subject = Context.TryParseString("Subject"),
            };
        }

        const string query = "SELECT * FROM Matter";

        var enumerator = LegacyParser.ListAsync<MatterLocation>(
            ConnectionString,
            ConnectionType,
            Parser,
            query,
            Token);

        return enumerator;
    }
}
