/*
 * Holds one document group row as an immutable record with a long Id, a position and a separator
 * flag. ListAsync gives a query constant and Parser to __CustomParser.ListAsync, and Parser builds
 * each record from a DataReaderParserContext using dedicated Position and IsSeparator helpers.
 * Printing, hashing and equality extend the base record's versions with the two local properties.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;


using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;

using static Internal;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


internal record DocumentGroup : LegacyRecord<long>
{
    #region Properties

    public required long Position { get; init; }
    public required bool IsSeparator { get; init; }

    #endregion

    #region Parser

    /// <summary>
    /// Both local properties are required, so they must be set here. They are read through their
    /// own context helpers rather than TryParseLong or TryParseBool.
    /// </summary>
    static DocumentGroup Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(Labels.ID),
        Position = Context.Position(Labels.POSITION),
        IsSeparator = Context.IsSeparator(Labels.IS_SEPARATOR),
    };

    #endregion

    #region List

    /// <summary>
    /// Returns an asynchronous stream of <see cref="T:DocumentGroup"/> records from the given database connection.
    /// </summary>
    /// <param name="ConnectionString">Connection string of the database to connect to.</param>
    /// <param name="ConnectionType">Type of the database connection.</param>
    /// <param name="Token"><see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>A new <see cref="IAsyncEnumerable{T}"/> which returns <see cref="T:DocumentGroup"/> records from the given database connection.</returns>
    public static IAsyncEnumerable<DocumentGroup> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string QUERY = QUERY_DOCUMENTGROUPLIST;

        // Returns the shared parser's stream directly, with Token passed through for cancellation.
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token);
    }

    #endregion

    #region Debugger Display

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    #endregion

    #region Printing

    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(DocumentGroup));
        Builder.Append(" {");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// Output reads, for example, "DocumentGroup { &lt;base members&gt;, Position = 4, IsSeparator
    /// = False }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
            Builder.Append(", ");

        Builder.Append(nameof(Position)); Builder.Append(" = "); Builder.Append(Position); Builder.Append(", ");
        Builder.Append(nameof(IsSeparator)); Builder.Append(" = "); Builder.Append(IsSeparator);

        return true;
    }

    #endregion

    #region Equality Members

    /// <summary>
    /// Folds Position and then IsSeparator into the base hash, matching the fields and order used
    /// by Equals.
    /// </summary>
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();

        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(Position);
        hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsSeparator);

        return hashCode;
    }
    /// <summary>
    /// Separator and ordinary groups at the same position are never equal, because IsSeparator is
    /// compared too.
    /// </summary>
    public virtual bool Equals(DocumentGroup? other)
    {
        return ((object)this == other) || (base.Equals(other)
            && EqualityComparer<long>.Default.Equals(Position, other.Position)
            && EqualityComparer<bool>.Default.Equals(IsSeparator, other.IsSeparator));
    }

    #endregion
}
