/*
 * Turns each row of a legacy precedent file query into an immutable record. Parser reads the
 * columns through DataReaderParserContext and derives the deleted flag from the deletion
 * timestamp. ListAsync hands Parser and a fixed query to LegacyParser.ListAsync and yields each
 * record as it streams in. The debugger display extends the base record's display with the file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

/// <summary>
/// A precedent file read from the legacy database.
/// </summary>
record PrecedentFile : LegacyRecord<Int64>,
    IEquatable<PrecedentFile>
{
    /// <summary>
    /// Because the property is required, every object initializer must set it, so the null!
    /// initializer only quiets the nullable warning and Parser always replaces it.
    /// </summary>
    required public String ReferenceCode { get; init; } = null!;

    required public String FilePath { get; init; } = null!;

    required public String FileName { get; init; } = null!;

    required public Boolean IsDeleted { get; init; } = default!;

    required public DateTime? Created_At { get; init; } = default!;

    required public DateTime? Updated_At { get; init; } = default!;

    required public DateTime? Deleted_At { get; init; } = default!;

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FileName);
    }

    /// <summary>
    /// Parses a <see cref="IDataReader" /> to a new <see cref="PrecedentFile" />.
    /// </summary>
    static PrecedentFile Parser(DataReaderParserContext Context)
    {
        // DeletedAt is read once, before the initializer, so Deleted_At and IsDeleted come from
        // the same value; a row whose timestamp OldIsNull turns into null gets IsDeleted false.
        var DeletedAt = Context.TryParseDateTime(ColumnNames.Legacy.affinity_matter_precedent_file.Deleted_At).OldIsNull();
        var IsDeleted = DeletedAt.HasValue;
        return new()
        {
            Id = Context.TryParseLong(ColumnNames.Legacy.affinity_matter_precedent_file.Id),
            FilePath = Context.TryParseString(ColumnNames.Legacy.affinity_matter_precedent_file.FilePath, true),
            ReferenceCode =
                Context.TryParseString(ColumnNames.Legacy.affinity_matter_precedent_file.MatterReferenceCode, true),
            FileName = Context.TryParseString(ColumnNames.Legacy.affinity_matter_precedent_file.FileName, true),
            Deleted_At = DeletedAt,
            IsDeleted = IsDeleted,
            Created_At = Context.TryParseDateTime(ColumnNames.Legacy.affinity_matter_precedent_file.Created_At).OldIsNull(),
            Updated_At = Context.TryParseDateTime(ColumnNames.Legacy.affinity_matter_precedent_file.Updated_At).OldIsNull()
        };
    }

    /// <inheritdoc cref="LegacyParser.ListAsync{LegacyRecordT}" />
    public new static async IAsyncEnumerable<PrecedentFile> ListAsync(String ConnectionString,
        DatabaseConnectionType ConnectionType, [EnumeratorCancellation] CancellationToken Token = default)
    {
        const string Query = Queries.Legacy.PrecedentFile;

        // Records are yielded one at a time as LegacyParser produces them, so a caller can stop
        // early; the token reaches this iterator through EnumeratorCancellation, including one
        // supplied with WithCancellation.
        await foreach (var Precedent in LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query,
                           Token))
            yield return Precedent;
    }
}
