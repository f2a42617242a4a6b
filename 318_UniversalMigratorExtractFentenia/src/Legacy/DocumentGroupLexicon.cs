namespace UniversalMigrator.Extract.Fentenia.Legacy;


using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;

using static Internal;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;


/// <summary>
/// A label attached to a document group; the inherited ForItemId holds the group id and Subject
/// holds the label text.
/// </summary>
internal record DocumentGroupLexicon : LexiconBase
{
    #region Parser

    /// <summary>
    /// ForItemId is read from the document group id column, tying each label to a DocumentGroup
    /// record.
    /// </summary>
    static DocumentGroupLexicon Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(Labels.ID),
        ForItemId = Context.TryParseLong(Labels.DOCUMENTGROUP_ID),
        LexiconId = Context.LexiconId(Labels.RELOBJ_LEXICON_ID),
        Subject = Context.Label(Labels.LABEL),
    };

    #endregion

    #region List

    /// <summary>
    /// Returns an asynchronous stream of <see cref="T:DocumentGroupLexicon"/> records from the given database connection.
    /// </summary>
    /// <param name="ConnectionString">Connection string of the database to connect to.</param>
    /// <param name="ConnectionType">Type of the database connection.</param>
    /// <param name="Token"><see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>A new <see cref="IAsyncEnumerable{T}"/> which returns <see cref="T:DocumentGroupLexicon"/> records from the given database connection.</returns>
    public static IAsyncEnumerable<DocumentGroupLexicon> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string QUERY = QUERY_DOCUMENTGROUPLEXICONLIST;

        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token);
    }

    #endregion

    #region Debugger Display

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Shows the label text in the debugger so entries can be told apart without expanding
        // them.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
    }

    #endregion

    #region Printing

    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(DocumentGroupLexicon));
        Builder.Append(" {");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    #endregion

    #region Equality Members

    /// <summary>
    /// Adds no fields of its own, so hashing and equality fall entirely to the base lexicon record.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode();
    public virtual bool Equals(DocumentGroupLexicon? other) => ((object)this == other) || base.Equals(other);

    #endregion
}
