using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Text;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static UniversalMigrator.Extract.LaserFiche.LaserFicheAdoNetExtractorConstants;

namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// <para>Represents a volume (collection of disks) that are mapped to local server paths</para>
/// </summary>
internal record StorageVolume : LegacyRecord<long>
{
    /// <summary>Gets and inits the name of the storage volume</summary>
    public required string Name { get; init; }

    /// <summary>Gets and inits the path on the native, legacy file system that is used to store entry data in the file system</summary>
    public required string Path { get; init; }
    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Path).Postfix.Add(Name);

    /// <summary>
    /// Converts from the common data reader record to an instance of <see cref="StorageVolume"/>
    /// </summary>
    /// <param name="Context">The <see cref="IDataReaderParserContext"/> to convert the raw record to</param>
    /// <returns>An instance of <see cref="StorageVolume"/></returns>
    private static StorageVolume Parser(DataReaderParserContext Context)
    {
        // Name and Path are read with the same flag as the annotation text columns; the Id uses
        // the shared Id column constant rather than one under StorageVolume.
        return new StorageVolume
        {
            Id = Context.TryParseLong(DatabaseConstants.Id),
            Name = Context.TryParseString(DatabaseConstants.StorageVolume.Name, true),
            Path = Context.TryParseString(DatabaseConstants.StorageVolume.Path, true),
        };
    }

    /// <summary>
    /// Asynchornously fetches all instance in the database using the <see cref="LegacyParser.ListAsync{T}(string?,DatabaseConnectionType,DataReaderParserFactory{T},string,CancellationToken)"/>
    /// </summary>
    /// <param name="ConnectionString">The connection string for the database</param>
    /// <param name="ConnectionType">The <see cref="DatabaseConnectionType"/> indicating the type of database</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An asynchronous enumerable for additional asynchronous work</returns>
    public static IAsyncEnumerable<StorageVolume> ListAsync(string? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query is the shared storage volume text with only a terminator added, so every
        // volume row is returned in the order the database yields them.
        var sql = $"{DatabaseConstants.StorageVolume.Query};";
        // Enumeration is deferred until the caller iterates, and each row passes through Parser as
        // it is read.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    /// <inheritdoc />
    public override string ToString()
    {
        // The layout matches the generated record format, "StorageVolume { Name = ..., Path = ...
        // }", with base members first.
        var builder = new StringBuilder();
        _ = builder.Append("StorageVolume");
        _ = builder.Append(" { ");
        // The trailing space is added only when PrintMembers reports it wrote something.
        if (this.PrintMembers(builder))
            _ = builder.Append(' ');
        _ = builder.Append('}');
        return builder.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma goes in only after base output, keeping the member list free of a leading
        // separator.
        if (base.PrintMembers(builder))
            _ = builder.Append(", ");
        _ = builder.Append("Name = ");
        _ = builder.Append(Name);
        _ = builder.Append(", Path = ");
        _ = builder.Append(Path);
        // Always true because Name and Path are always written, even when their values are empty.
        return true;
    }
}
