/*
 * Holds one row that pairs a document group id with a document id, keyed by its own long Id, as an
 * immutable record. ListAsync passes a query constant and Parser to __CustomParser.ListAsync, and
 * Parser reads both ids with TryParseLong from their labelled columns. Printing, hashing and
 * equality build on the base record and then add the two ids, with the group id always first.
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


internal record DocumentGroupAssignment : LegacyRecord<long>
{
    #region Properties

    public required long DocumentGroupId { get; init; }
    public required long DocumentId { get; init; }

    #endregion

    #region Parser

    /// <summary>
    /// The two ids come from separate columns, so swapping the labels would silently swap group and
    /// document without any compile error, since both properties are long.
    /// </summary>
    static DocumentGroupAssignment Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(Labels.ID),
        DocumentGroupId = Context.TryParseLong(Labels.DOCUMENTGROUP_ID),
        DocumentId = Context.TryParseLong(Labels.DOCUMENT_ID),
    };

    #endregion

    #region List

    /// <summary>
    /// Returns an asynchronous stream of <see cref="T:DocumentGroupAssignment"/> records from the given database connection.
    /// </summary>
    /// <param name="ConnectionString">Connection string of the database to connect to.</param>
    /// <param name="ConnectionType">Type of the database connection.</param>
    /// <param name="Token"><see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>A new <see cref="IAsyncEnumerable{T}"/> which returns <see cref="T:DocumentGroupAssignment"/> records from the given database connection.</returns>
    public static IAsyncEnumerable<DocumentGroupAssignment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string QUERY = QUERY_DOCUMENTGROUPASSIGNMENTLIST;

        // Passes Token through so the caller can stop the stream early.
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

        Builder.Append(nameof(DocumentGroupAssignment));
        Builder.Append(" {");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    /// <summary>
    /// Output reads, for example, "DocumentGroupAssignment { &lt;base members&gt;, DocumentGroupId
    /// = 2, DocumentId = 17 }".
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
            Builder.Append(", ");

        Builder.Append(nameof(DocumentGroupId)); Builder.Append(" = "); Builder.Append(DocumentGroupId); Builder.Append(", ");
        Builder.Append(nameof(DocumentId)); Builder.Append(" = "); Builder.Append(DocumentId);

        return true;
    }

    #endregion

    #region Equality Members

    /// <summary>
    /// Order matters: if the base hash were 0, group 1 with document 2 gives -1521134293, while
    /// group 2 with document 1 gives 2 × -1521134295, which wraps to 1252698706, plus 1, giving
    /// 1252698707.
    /// </summary>
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();

        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(DocumentGroupId);
        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(DocumentId);

        return hashCode;
    }
    /// <summary>
    /// Two assignments are equal only when the base accepts them and both ids match, so the same
    /// document in another group is a different value.
    /// </summary>
    public virtual bool Equals(DocumentGroupAssignment? other)
    {
        return ((object)this == other) || (base.Equals(other)
            && EqualityComparer<long>.Default.Equals(DocumentGroupId, other.DocumentGroupId)
            && EqualityComparer<long>.Default.Equals(DocumentId, other.DocumentId));
    }

    #endregion
}
