/*
 * Holds one custom object instance row as an immutable record keyed by a long Id, with a
 * definition id, a parent id, a parent table id and two optional UTC timestamps. ListAsync passes
 * a query constant and the static Parser to __CustomParser.ListAsync, so each record in the
 * returned stream is built by Parser from a DataReaderParserContext. PrintMembers, GetHashCode and
 * Equals each start from the base record and then add this type's five properties, and ToString
 * wraps PrintMembers, so these methods must all cover the same fields.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;

using static Internal;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


internal record CustomObjectInstance : LegacyRecord<long>
{
    #region Properties

    public required long CustomObjectDefinitionId { get; init; }
    public required long ParentId { get; init; }
    public required long ParentTableId { get; init; }
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    #endregion

    #region Parser

    /// <summary>
    /// Every property is required, so this initializer must set each of them or the code will not
    /// compile; a property added to the record has to be read here as well.
    /// </summary>
    static CustomObjectInstance Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(Labels.ID),
        CustomObjectDefinitionId = Context.TryParseLong(Labels.CUSTOMOBJECTDEFINITION_ID),
        ParentId = Context.TryParseLong(Labels.PARENT_ID),
        ParentTableId = Context.TryParseLong(Labels.PARENT_TABLEID),
        Created_At_Utc = Context.Created_At_Utc(Labels.CREATED_AT_UTC),
        Updated_At_Utc = Context.Updated_At_Utc(Labels.UPDATED_AT_UTC),
    };

    #endregion

    #region List

    /// <summary>
    /// Returns an asynchronous stream of <see cref="T:CustomObjectInstance"/> records from the given database connection.
    /// </summary>
    /// <param name="ConnectionString">Connection string of the database to connect to.</param>
    /// <param name="ConnectionType">Type of the database connection.</param>
    /// <param name="Token"><see cref="CancellationToken"/> to cancel the operation.</param>
    /// <returns>A new <see cref="IAsyncEnumerable{T}"/> which returns <see cref="T:CustomObjectInstance"/> records from the given database connection.</returns>
    public static IAsyncEnumerable<CustomObjectInstance> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        const string QUERY = QUERY_CUSTOMOBJECTINSTANCELIST;

        // ListAsync opens no connection itself; it hands the connection details, Parser as the
        // row-to-record function and Token to __CustomParser.ListAsync and returns that stream
        // unchanged.
        return __CustomParser.ListAsync(ConnectionString, ConnectionType, Parser, QUERY, Token);
    }

    #endregion

    #region Debugger Display

    /// <summary>
    /// Adds nothing to the base display, unlike Document, which appends its Content_File.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    #endregion

    #region Printing

    /// <summary>
    /// Produces text such as "CustomObjectInstance { &lt;base members&gt;, CustomObjectDefinitionId
    /// = 5, ParentId = 9, ParentTableId = 3, Created_At_Utc = , Updated_At_Utc = ... }", where a
    /// null timestamp prints as nothing. PrintMembers here always returns true, so the space before
    /// the closing brace is always added.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new();

        Builder.Append(nameof(CustomObjectInstance));
        Builder.Append(" {");

        if (PrintMembers(Builder))
            Builder.Append(' ');

        Builder.Append('}');

        return Builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder Builder)
    {
        // The separator is written only when the base reports that it printed something, so the
        // first local member never follows a stray comma.
        if (base.PrintMembers(Builder))
            Builder.Append(", ");

        Builder.Append(nameof(CustomObjectDefinitionId)); Builder.Append(" = "); Builder.Append(CustomObjectDefinitionId); Builder.Append(", ");
        Builder.Append(nameof(ParentId)); Builder.Append(" = "); Builder.Append(ParentId); Builder.Append(", ");
        Builder.Append(nameof(ParentTableId)); Builder.Append(" = "); Builder.Append(ParentTableId); Builder.Append(", ");
        Builder.Append(nameof(Created_At_Utc)); Builder.Append(" = "); Builder.Append(Created_At_Utc); Builder.Append(", ");
        Builder.Append(nameof(Updated_At_Utc)); Builder.Append(" = "); Builder.Append(Updated_At_Utc);

        return true;
    }

    #endregion

    #region Equality Members

    /// <summary>
    /// Each step multiplies the running hash by -1521134295 and adds the next field's hash; a
    /// running value of 1 and a field hash of 2 give -1521134293, and larger products wrap around
    /// in C#'s default unchecked arithmetic.
    /// </summary>
    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();

        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(CustomObjectDefinitionId);
        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ParentId);
        hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(ParentTableId);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At_Utc);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At_Utc);

        return hashCode;
    }
    /// <summary>
    /// The reference check returns true at once for the same instance; otherwise base.Equals must
    /// accept other before the five local properties are compared, and two null timestamps count as
    /// equal.
    /// </summary>
    public virtual bool Equals(CustomObjectInstance? other)
    {
        return ((object)this == other) || (base.Equals(other)
            && EqualityComparer<long>.Default.Equals(CustomObjectDefinitionId, other.CustomObjectDefinitionId)
            && EqualityComparer<long>.Default.Equals(ParentId, other.ParentId)
            && EqualityComparer<long>.Default.Equals(ParentTableId, other.ParentTableId)
            && EqualityComparer<DateTime?>.Default.Equals(Created_At_Utc, other.Created_At_Utc)
            && EqualityComparer<DateTime?>.Default.Equals(Updated_At_Utc, other.Updated_At_Utc));
    }

    #endregion
}
