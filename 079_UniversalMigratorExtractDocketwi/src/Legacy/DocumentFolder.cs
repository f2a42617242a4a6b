/*
 * Describes one row of the folders table, which can link a folder to a contact, a matter and a
 * parent folder, and reads every row through one fixed query. ListAsync passes that SQL and Parser
 * to LegacyParser.ListAsync, which uses Parser to turn each reader row into an immutable
 * DocumentFolder. Because the query renames columns, the aliases in the SELECT list and the names
 * Parser reads must change together. Equals, GetHashCode and the text overrides each cover the
 * same six properties on top of the base record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using RecursiveDescent.Parsers.HStore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#nullable enable

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// A folder that holds documents.
/// </summary>
internal record DocumentFolder : LegacyRecord<long>
{
    /// <summary>
    /// Returning the exact type makes record equality treat a DocumentFolder and a record of any
    /// other type as unequal, even when their values match.
    /// </summary>
    protected override Type EqualityContract => typeof(DocumentFolder);

    /// <summary>
    /// The name, as shown in the client drive, of the folder.
    /// </summary>
    public required string Name
    {
        get;
        init;
    }

    /// <summary>
    /// The identifier of the client the folder is related to.
    /// </summary>
    public required long? ContactId
    {
        get;
        init;
    }

    /// <summary>
    /// The identifier of the matter the folder is related to.
    /// </summary>
    public required long? MatterId
    {
        get;
        init;
    }

    /// <summary>
    /// The identifier of the parent folder this folder is held within.
    /// </summary>
    public required long? ParentFolderId
    {
        get;
        init;
    }

    /// <summary>
    /// The timestamp for when the row was created.
    /// </summary>
    public required DateTimeOffset? Created_At
    {
        get;
        init;
    }

    /// <summary>
    /// The timestamp for when the row was last updated.
    /// </summary>
    public required DateTimeOffset? Updated_At
    {
        get;
        init;
    }

    /// <summary>
    /// Adds the folder name after whatever the base record puts in the debugger display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);

    /// <summary>
    /// Reads the aliased names ContactId, MatterId and ParentFolderId rather than the table's own
    /// column names; the parent reference goes through TryParseLong and ZeroIsNull, while contact
    /// and matter go through their own context helpers.
    /// </summary>
    private static DocumentFolder Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id("id"),
            Name = Context.Name("name"),
            ContactId = Context.ClientId("ContactId"),
            MatterId = Context.MatterId("MatterId"),
            ParentFolderId = Context.TryParseLong("ParentFolderId").ZeroIsNull(),
            Created_At = Context.Created_At("created_at"),
            Updated_At = Context.Updated_At("updated_at")
        };

    /// <summary>
    /// The query has no filter or ORDER BY, so folders arrive in no guaranteed order and a parent
    /// folder may come after its children, which callers building a tree must allow for.
    /// </summary>
    public static IAsyncEnumerable<DocumentFolder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query aliases client_id, matter_id and parent_id to ContactId, MatterId and
        // ParentFolderId, the names the parser reads.
        const string Sql = "SELECT id, name, client_id AS ContactId, matter_id AS MatterId, parent_id AS ParentFolderId, created_at, updated_at FROM folders";
        return LegacyParser.ListAsync
        (
            ConnectionString, ConnectionType,
            Parser, Sql,
            Token
        );
    }

    #region Object Overrides

    /// <summary>
    /// Produces text like "DocumentFolder { &lt;base members&gt;, Name = Forms, ... }", where the
    /// space before the closing brace is written because PrintMembers returns true.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("DocumentFolder");
        builder.Append(" { ");
        if (this.PrintMembers(builder))
            builder.Append(" ");
        builder.Append("}");
        return builder.ToString();
    }

    /// <summary>
    /// The comma separator is written only when the base wrote members; a null identifier or
    /// timestamp prints as nothing after the equals sign, since Nullable ToString gives an empty
    /// string.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("Name");
        builder.Append(" = ");
        builder.Append(this.Name);
        builder.Append(", ");
        builder.Append("ContactId");
        builder.Append(" = ");
        builder.Append(this.ContactId.ToString());
        builder.Append(", ");
        builder.Append("MatterId");
        builder.Append(" = ");
        builder.Append(this.MatterId.ToString());
        builder.Append(", ");
        builder.Append("ParentFolderId");
        builder.Append(" = ");
        builder.Append(this.ParentFolderId.ToString());
        builder.Append(", ");
        builder.Append("Created_At");
        builder.Append(" = ");
        builder.Append(this.Created_At.ToString());
        builder.Append(", ");
        builder.Append("Updated_At");
        builder.Append(" = ");
        builder.Append(this.Updated_At.ToString());
        return true;
    }

    /// <summary>
    /// unchecked lets the multiply-and-add wrap on overflow instead of throwing, and the same six
    /// fields that Equals compares are folded in, so equal folders always hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = base.GetHashCode();
            hashCode = (hashCode * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(ContactId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(MatterId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(ParentFolderId);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_At);
            hashCode = (hashCode * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Updated_At);
            return hashCode;
        }
    }

    /// <summary>
    /// other is dereferenced only after base.Equals returns true, so a null other has to be
    /// rejected there; two folders with the same values but different parents are unequal.
    /// </summary>
    public virtual bool Equals(DocumentFolder? other)
        => ReferenceEquals(this, other) || (base.Equals(other)
            && EqualityComparer<string>.Default.Equals(Name, other!.Name)
            && EqualityComparer<long?>.Default.Equals(ContactId, other.ContactId)
            && EqualityComparer<long?>.Default.Equals(MatterId, other.MatterId)
            && EqualityComparer<long?>.Default.Equals(ParentFolderId, other.ParentFolderId)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Created_At, other.Created_At)
            && EqualityComparer<DateTimeOffset?>.Default.Equals(Updated_At, other.Updated_At));

    #endregion
}
